// Stand-in for the DevExpress editors (DevExpress.XtraEditors): small working controls built on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object newValue) { NewValue = newValue; }
        public object NewValue { get; private set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowFocused { get; set; }
        public bool AutoHeight { get; set; }
        public bool HideSelection { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        readonly CheckEdit owner;
        internal RepositoryItemCheckEdit(CheckEdit o) { owner = o; }
        public string Caption { get { return owner.Text; } set { owner.Text = value; } }
    }
}

namespace DevExpress.XtraEditors
{
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SimpleButton : Button
    {
        protected override void OnClick(EventArgs e)
        {
            bool had = Focused;
            base.OnClick(e);
            TextEdit.Keep(had, this);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; private set; }
        public bool AutoSizeInLayoutControl { get; set; }
    }

    // EditValueChanging is asked before a typed character or a paste goes in; any other change (cut, delete, the
    // text box's own menu) is asked right after and undone when refused, before TextChanged is raised.
    public class TextEdit : TextBox
    {
        string ok = "", pre;
        bool undo;
        internal bool inTree;

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object OldEditValue { get; internal set; }
        public event ChangingEventHandler EditValueChanging;

        bool Allow(string v)
        {
            if (v == ok || v == pre) return true;
            var e = new ChangingEventArgs(v);
            int s = SelectionStart, l = SelectionLength;
            bool had = Focused;
            EditValueChanging?.Invoke(this, e);
            if (Keep(had, this)) Select(s, l);
            return !e.Cancel;
        }

        // Under Mono without a window manager no control has the focus after a message box closes: take it back.
        internal static bool Keep(bool had, Control c)
        {
            var f = c.FindForm();
            return had && f != null && !f.ContainsFocus && c.CanFocus && c.Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool had = Focused;
            base.OnKeyDown(e);
            Keep(had, this);
        }

        bool Ask(string insert)
        {
            pre = null;
            string v = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, insert);
            if (!Allow(v)) return false;
            pre = v;
            return true;
        }

        public override string Text
        {
            get { return base.Text; }
            set { if (Allow(value ?? "")) { ok = value ?? ""; base.Text = value; } }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (undo) return;
            string t = Text;
            if (t != ok && !Allow(t))
            {
                int s = SelectionStart - (t.Length - ok.Length);
                undo = true;
                base.Text = ok;
                undo = false;
                Select(Math.Max(0, Math.Min(s, ok.Length)), 0);
                return;
            }
            ok = t;
            pre = null;
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !char.IsControl(e.KeyChar) && !ReadOnly && !Ask(e.KeyChar.ToString())) e.Handled = true;
        }

        // Mono's own Ctrl+V does not paste, and it has no WM_PASTE: both paste here, once EditValueChanging allows it.
        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            if (k != (Keys.Control | Keys.V) && k != (Keys.Shift | Keys.Insert)) return base.ProcessCmdKey(ref m, k);
            PasteText();
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x302) PasteText(); // WM_PASTE
            else base.WndProc(ref m);
        }

        void PasteText()
        {
            string s = Clipboard.GetText();
            if (!ReadOnly && Ask(s)) SelectedText = s;
        }

        // In the tree the keys a one-line box has no use for go on to the tree.
        internal static bool TreeKey(Keys k)
        {
            return k == Keys.Enter || k == Keys.Escape || k == Keys.Tab || k == Keys.Up || k == Keys.Down || k == Keys.F2;
        }

        protected override bool IsInputKey(Keys k)
        {
            return inTree && TreeKey(k & Keys.KeyCode) || base.IsInputKey(k);
        }
    }
}
