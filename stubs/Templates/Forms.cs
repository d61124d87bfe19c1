// Stand-in for the maker's shared add-in template library (the dialog template, about and trial forms), written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using AdxAAOThread;
using DevExpress.XtraBars;

namespace AddinExpress.AddIns.Templates
{
    // What the about and trial forms show and open. The about form gets the add-in's version,
    // the trial form the trial product id.
    public class RegistratorInfo
    {
        public RegistratorInfo(string title, string supportMail, string visitSiteUrl, string purchaseUrl, string versionOrProductId, string helpFilePath, AAOThreadClass appObject)
        {
            Title = title; SupportMail = supportMail; VisitSiteUrl = visitSiteUrl; PurchaseUrl = purchaseUrl;
            VersionOrProductId = versionOrProductId; HelpFilePath = helpFilePath; AppObject = appObject;
        }
        public string Title { get; }
        public string SupportMail { get; }
        public string VisitSiteUrl { get; }
        public string PurchaseUrl { get; }
        public string VersionOrProductId { get; }
        public string HelpFilePath { get; }
        public AAOThreadClass AppObject { get; }
    }

    static class Kit
    {
        internal static void Setup(Form f, string title, int width, int height)
        {
            f.Text = title;
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.MaximizeBox = f.MinimizeBox = f.ShowInTaskbar = false;
            f.ClientSize = new Size(width, height);
        }

        internal static T Add<T>(Form f, T c, string name, string text, int x, int y) where T : Control
        {
            c.Name = name; c.Text = text; c.Location = new Point(x, y);
            if (c is Label) c.AutoSize = true;
            f.Controls.Add(c);
            return c;
        }

        internal static Button Button(Form f, string name, string text, int x, int y, DialogResult result, Action click)
        {
            var b = Add(f, new Button { DialogResult = result }, name, text, x, y);
            if (click != null) b.Click += (s, e) => click();
            return b;
        }

        internal static LinkLabel Link(Form f, string name, string text, int y, string url)
        {
            var l = Add(f, new LinkLabel(), name, text, 12, y);
            l.LinkClicked += (s, e) => Open(url);
            return l;
        }

        internal static void Open(string url)
        {
            try { System.Diagnostics.Process.Start(url); }
            catch (Exception ex) { MessageBox.Show(ex.Message, url); }
        }
    }

    public class aboutForm : Form
    {
        // Visibility Never hides the support link; read when the form loads.
        public BarItem btnSupport = new BarButtonItem();
        readonly LinkLabel lnkSupport;

        public aboutForm(RegistratorInfo info)
        {
            var a = info.AppObject;
            Kit.Setup(this, info.Title, 340, 200);
            Kit.Add(this, new Label(), "lblTitle", info.Title, 12, 12).Font = new Font(Font, FontStyle.Bold);
            Kit.Add(this, new Label(), "lblVersion", "Version " + info.VersionOrProductId, 12, 36);
            Kit.Add(this, new Label(), "lblLicence", string.Format("Registered: {0}\nActivated: {1}\nTrial days left: {2}",
                a != null && a.Property3 ? "yes" : "no", a != null && a.Property4 ? "yes" : "no", a == null ? 0 : a.Property7), 12, 60);
            Kit.Link(this, "lnkSite", "Visit the web site", 114, info.VisitSiteUrl);
            Kit.Link(this, "lnkPurchase", "Purchase a licence", 136, info.PurchaseUrl);
            lnkSupport = Kit.Link(this, "lnkSupport", "Contact support", 158, info.SupportMail);
            var ok = Kit.Button(this, "btnOK", "OK", 253, 165, DialogResult.OK, null);
            AcceptButton = ok;
            ActiveControl = ok;
        }

        protected override void OnLoad(EventArgs e)
        {
            lnkSupport.Visible = btnSupport.Visibility == BarItemVisibility.Always;
            base.OnLoad(e);
        }
    }

    public class trialForm : Form
    {
        public trialForm(RegistratorInfo info)
        {
            var a = info.AppObject;
            int days = a == null ? 0 : a.Property7;
            Kit.Setup(this, info.Title, 360, 90);
            var l = Kit.Add(this, new Label(), "lblTrial", days > 0
                ? string.Format("Your trial of {0} has {1} day(s) left.", info.Title, days)
                : string.Format("Your trial of {0} has ended.", info.Title), 12, 12);
            l.AutoSize = false;
            l.Size = new Size(336, 40);
            Kit.Button(this, "btnPurchase", "Purchase", 111, 55, DialogResult.None, () => Kit.Open(info.PurchaseUrl));
            Kit.Button(this, "btnActivate", "Activate", 192, 55, DialogResult.None, () =>
            {
                if (a == null) return;
                a.Method2(info.Title, info.HelpFilePath, "Outlook");
                if (a.Property4) DialogResult = DialogResult.OK;
            });
            CancelButton = Kit.Button(this, "btnClose", "Close", 273, 55, DialogResult.Cancel, null);
        }
    }
}
