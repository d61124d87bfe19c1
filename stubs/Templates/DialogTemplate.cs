// Stand-in for the maker's shared add-in template library (the dialog template, about and trial forms), written from its callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace AddinExpress.AddIns.Templates
{
    // A dialog's frame: its own controls go in InnerPanel; below it a row of About, Help, Support,
    // Activate and Options buttons and a row with OK and Cancel. Each button raises its event when
    // clicked, before its DialogResult reaches the form (Mono closes a modal form right then).
    public class DialogTemplate : UserControl
    {
        public delegate void ClickEventHandler(object sender, EventArgs e);
        public event ClickEventHandler AdxOkClick, AdxCancelClick, AdxAboutClick, AdxHelpClick, AdxSupportClick, AdxActivateClick;
        public SimpleButton btnOk, btnCancel;
        readonly SimpleButton btnSupport, btnActivate, btnOptions;
        BarItemVisibility support, activate, options;

        public Panel InnerPanel { get; } = new Panel { Dock = DockStyle.Fill };

        public DialogTemplate()
        {
            Padding = new Padding(6);
            Size = new System.Drawing.Size(354, 471);
            var links = new FlowLayoutPanel { Name = "pnlLinks", Dock = DockStyle.Bottom, Height = 30, WrapContents = false, TabIndex = 101 };
            var buttons = new FlowLayoutPanel { Name = "pnlButtons", Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft, TabIndex = 100 };
            Controls.AddRange(new Control[] { InnerPanel, links, buttons });
            btnCancel = Add(buttons, "btnCancel", "Cancel", e => AdxCancelClick?.Invoke(this, e));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOk = Add(buttons, "btnOk", "OK", e => AdxOkClick?.Invoke(this, e));
            btnOk.DialogResult = DialogResult.OK;
            Add(links, "btnAbout", "About", e => AdxAboutClick?.Invoke(this, e));
            Add(links, "btnHelp", "Help", e => AdxHelpClick?.Invoke(this, e));
            btnSupport = Add(links, "btnSupport", "Support", e => AdxSupportClick?.Invoke(this, e));
            btnActivate = Add(links, "btnActivate", "Activate", e => AdxActivateClick?.Invoke(this, e));
            btnOptions = Add(links, "btnOptions", "Options", null);
            foreach (Control b in links.Controls) b.Width = 64;
        }

        SimpleButton Add(Control row, string name, string text, Action<EventArgs> raise)
        {
            var b = new Btn { Name = name, Text = text, Margin = new Padding(3, 3, 0, 3), raise = raise };
            row.Controls.Add(b);
            return b;
        }

        class Btn : SimpleButton
        {
            internal Action<EventArgs> raise;
            protected override void OnClick(EventArgs e) { raise?.Invoke(e); base.OnClick(e); }
        }

        public string TextOkButton { get { return btnOk.Text; } set { btnOk.Text = value; } }
        public bool EnableOkButton { get { return btnOk.Enabled; } set { btnOk.Enabled = value; } }
        public BarItemVisibility ShowSupportButton { get { return support; } set { btnSupport.Visible = (support = value) == BarItemVisibility.Always; } }
        public BarItemVisibility ShowActivateButton { get { return activate; } set { btnActivate.Visible = (activate = value) == BarItemVisibility.Always; } }
        public BarItemVisibility ShowOptionsButton { get { return options; } set { btnOptions.Visible = (options = value) == BarItemVisibility.Always; } }
    }
}
