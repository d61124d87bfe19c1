using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.AddIns.OutlookAlert;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookAlert.Tests
{
    /// <summary>
    /// Acts on the modal dialogs that an action opens: a timer hands each new top form, in turn, to
    /// the next step; forms past the steps, or after a failed step, are answered No or Cancel.
    /// Returns the forms it met.
    /// </summary>
    internal static class Dialogs
    {
        private static int depth;

        internal static List<Form> Run(Action action, params Action<Form>[] steps)
        {
            List<Form> forms = new List<Form>();
            HashSet<Form> met = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception error = null;
            int next = 0, mine = ++depth;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !met.Contains(f));
                if (depth != mine || top == null)
                    return;
                met.Add(top);
                forms.Add(top);
                try
                {
                    if (error != null || next >= steps.Length)
                        throw new InvalidOperationException("Unexpected dialog: " + TextOf(top));
                    steps[next++](top);
                }
                catch (Exception e)
                {
                    error = error ?? e;
                    Dismiss(top);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); depth--; }
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Equal(steps.Length, next);
            return forms;
        }

        /// <summary>
        /// Closes a form by its Cancel button where it has one (a question asked while a dialog
        /// closes gets no timer ticks under Mono), else answers No or Cancel.
        /// </summary>
        internal static void Dismiss(Form form)
        {
            if (form.CancelButton != null)
                form.CancelButton.PerformClick();
            else
                form.DialogResult = TextOf(form) != form.Text ? DialogResult.No : DialogResult.Cancel;
        }

        internal static string TextOf(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        internal static Action<Form> Answer(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }
    }

    /// <summary>
    /// Outlook's part, as the host example plays it, with the add-in's settings folder and registry
    /// key of the test's own.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        internal readonly string Folder = Path.Combine(Path.GetTempPath(), "OutlookAlertTests", Guid.NewGuid().ToString("N"));
        internal readonly Outlook.Application Outlook;
        internal readonly AddinModule Addin;

        internal Host(string version = "14.0.0.0", bool firstStart = false)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            AddinSettings.Instance.Initialize();
            Outlook = new Outlook.Application(version);
            Outlook.Explorers.Add();
            Addin = new AddinModule();
            Addin.Namespace = "OutlookAlertTests" + Path.GetFileName(Folder);
            new adxRegistry(Addin.RegistryKey).FirstStart = firstStart;
        }

        internal List<Form> Start(params Action<Form>[] steps)
        {
            return Dialogs.Run(() => { Addin.OnConnection(Outlook); Addin.OnStartupComplete(); }, steps);
        }

        public void Dispose()
        {
            Addin.OnBeginShutdown();
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + Addin.Namespace, false);
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
