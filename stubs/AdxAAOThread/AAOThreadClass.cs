// Stand-in for the licensing COM object (AdxAAOThread.AAOThreadClass). It always refuses: not registered, not
// activated, no trial days, activation refused, and it gives out no hidden strings. Nothing changes that.
using System.Windows.Forms;

namespace AdxAAOThread
{
    public class AAOThreadClass
    {
        public bool Property3 { get { return false; } }
        public bool Property4 { get { return false; } }
        public string Property5 { get { return null; } }
        public string Property6 { get { return null; } }
        public int Property7 { get { return 0; } }
        public void Method1(string a, string b) { }
        public void Method2(string a, string b, string c)
        {
            MessageBox.Show("Activation can't be done here: there is no licensing service in this build, so nothing was changed.",
                "Activation", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public void Method3() { }
        public void Method5(string name, out object value) { value = null; }
    }
}
