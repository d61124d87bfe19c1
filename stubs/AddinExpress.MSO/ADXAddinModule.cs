// Stand-in for the add-in framework that Office loads add-ins through (namespace AddinExpress.MSO): the add-in
// module with what Office calls on it, its ribbon and command bar components, and the Outlook events component.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public enum ADXRibbons { msrOutlookExplorer }
    public enum ADXRibbonXControlSize { Regular, Large }
    public enum ADXMsoButtonStyle { adxMsoButtonIconAndCaption }
    public enum ADXOfficeHostApp { ohaOutlook }
    public enum OfficeColorScheme { Blue, Silver, Black, Colorful, DarkGray, White }

    public interface IRibbonControl { string Id { get; } }

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXOlItemSend_EventHandler(object sender, ADXOlItemSendEventArgs e);
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void OfficeColorSchemeChanged_EventHandler(object sender, OfficeColorScheme theme);

    public class ADXAddinModule : Component
    {
        const string AddinsKey = @"Software\Microsoft\Office\Outlook\Addins\";
        bool connected;

        public ADXAddinModule() { CurrentInstance = this; }

        public static ADXAddinModule CurrentInstance { get; private set; }
        public string AddinName { get; set; }
        public string Namespace { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public object HostApplication { get; private set; }
        public int HostMajorVersion
        {
            get
            {
                var app = HostApplication as Outlook._Application;
                int v;
                return app != null && app.Version != null && int.TryParse(app.Version.Split('.')[0], out v) ? v : 0;
            }
        }
        public string RegistryKey { get { return @"Software\" + Namespace + @"\" + AddinName; } }
        public OfficeColorScheme OfficeColorScheme { get; private set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event OfficeColorSchemeChanged_EventHandler OfficeColorSchemeChanged;

        public virtual IContainer GetContainer() { return null; }
        public virtual void UninstallControls() { }

        IEnumerable<Component> Components()
        {
            IContainer c = GetContainer();
            return c == null ? Enumerable.Empty<Component>() : c.Components.OfType<Component>();
        }

        // What Office calls on a loaded add-in.
        public void OnConnection(object application)
        {
            HostApplication = application;
            connected = true;
            foreach (var e in Components().OfType<ADXOutlookAppEvents>()) e.Connect(application as Outlook._Application);
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        public void OnStartupComplete() { AddinStartupComplete?.Invoke(this, EventArgs.Empty); }

        public void OnBeginShutdown()
        {
            AddinBeginShutdown?.Invoke(this, EventArgs.Empty);
            foreach (var e in Components().OfType<ADXOutlookAppEvents>()) e.Disconnect();
            connected = false;
        }

        public void ChangeOfficeColorScheme(OfficeColorScheme scheme)
        {
            OfficeColorScheme = scheme;
            OfficeColorSchemeChanged?.Invoke(this, scheme);
        }

        // Office presses a button through the add-in's callbacks: the ribbon on hosts 14 (2010) and later,
        // the command bars on older ones.
        public void ClickControl(string caption)
        {
            if (!connected) throw new InvalidOperationException("The add-in is not connected to a host.");
            bool ribbon = HostMajorVersion >= 14;
            foreach (var c in Walk(Components().Where(x => ribbon ? x is ADXRibbonTab : x is ADXOlExplorerCommandBar)))
            {
                if (c is ADXRibbonButton rb && rb.Caption == caption) { rb.Press(); return; }
                if (c is ADXCommandBarButton cb && cb.Caption == caption) { cb.Press(); return; }
            }
            throw new ArgumentException("No button captioned '" + caption + "'.", "caption");
        }

        static IEnumerable<Component> Walk(IEnumerable<Component> items)
        {
            foreach (var x in items)
            {
                yield return x;
                var b = x as ADXControlBase;
                if (b != null) foreach (var y in Walk(b.Controls)) yield return y;
            }
        }

        public static void ADXRegister(Type t)
        {
            string name;
            var current = CurrentInstance;
            try { using (var m = (ADXAddinModule)Activator.CreateInstance(t)) name = m.AddinName; }
            finally { CurrentInstance = current; }
            using (var k = Registry.CurrentUser.CreateSubKey(AddinsKey + Marshal.GenerateProgIdForType(t)))
            {
                k.SetValue("FriendlyName", name ?? t.Name);
                k.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + Marshal.GenerateProgIdForType(t), false);
        }
    }

    // Common ground of the ribbon and command bar components: each joins the designer's container.
    public abstract class ADXControlBase : Component
    {
        protected ADXControlBase(IContainer container) { container?.Add(this); }
        public string Caption { get; set; }
        public List<Component> Controls { get; } = new List<Component>();
    }

    public class ADXRibbonTab : ADXControlBase
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public bool Shared { get; set; }
    }

    public class ADXRibbonGroup : ADXControlBase
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXRibbonButton : ADXControlBase
    {
        public ADXRibbonButton(IContainer container) : base(container) { }
        public string Id { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;
        internal void Press() { OnClick?.Invoke(this, new RibbonControl { Id = Id }, false); }
        class RibbonControl : IRibbonControl { public string Id { get; set; } }
    }

    public class ADXOlExplorerCommandBar : ADXControlBase
    {
        public ADXOlExplorerCommandBar(IContainer container) : base(container) { }
        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public bool Enabled { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public bool UseForRibbon { get; set; }
    }

    public class ADXCommandBarPopup : ADXControlBase
    {
        public ADXCommandBarPopup(IContainer container) : base(container) { }
        public string ControlTag { get; set; }
        public int Id { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
    }

    public class ADXCommandBarButton : ADXControlBase
    {
        public ADXCommandBarButton(IContainer container) : base(container) { }
        public string ControlTag { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXMsoButtonStyle Style { get; set; }
        public bool Temporary { get; set; }
        public int UpdateCounter { get; set; }
        public event ADXClick_EventHandler Click;
        internal void Press() { Click?.Invoke(this); }
    }

    public class ADXOlItemSendEventArgs : EventArgs
    {
        public ADXOlItemSendEventArgs(object item, bool cancel) { Item = item; Cancel = cancel; }
        public object Item { get; private set; }
        public bool Cancel { get; set; }
    }

    // Outlook's application events, passed on while the module is connected.
    public class ADXOutlookAppEvents : Component
    {
        Outlook._Application app;
        readonly Dictionary<Outlook.Explorer, Outlook.ExplorerEvents_10_SelectionChangeEventHandler> watched =
            new Dictionary<Outlook.Explorer, Outlook.ExplorerEvents_10_SelectionChangeEventHandler>();

        public ADXOutlookAppEvents(IContainer container) { container?.Add(this); }
        public event ADXOlItemSend_EventHandler ItemSend;
        public event ADXOlInspector_EventHandler NewInspector;
        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;

        internal void Connect(Outlook._Application a)
        {
            if (a == null || app != null) return;
            app = a;
            app.ItemSend += OnItemSend;
            app.Inspectors.NewInspector += OnNewInspector;
            app.Explorers.NewExplorer += Watch;
            for (int i = 1; i <= app.Explorers.Count; i++) Watch(app.Explorers[i]);
        }

        internal void Disconnect()
        {
            if (app == null) return;
            app.ItemSend -= OnItemSend;
            app.Inspectors.NewInspector -= OnNewInspector;
            app.Explorers.NewExplorer -= Watch;
            foreach (var w in watched) w.Key.SelectionChange -= w.Value;
            watched.Clear();
            app = null;
        }

        // Every open explorer is watched: the one whose selection changes is the active one.
        void Watch(Outlook.Explorer e)
        {
            Outlook.ExplorerEvents_10_SelectionChangeEventHandler h = () => ExplorerSelectionChange?.Invoke(this, e);
            e.SelectionChange += h;
            watched[e] = h;
        }

        void OnItemSend(object item, ref bool cancel)
        {
            var e = new ADXOlItemSendEventArgs(item, cancel);
            ItemSend?.Invoke(this, e);
            cancel = e.Cancel;
        }

        // The stand-in has no folders, so the folder name is empty.
        void OnNewInspector(Outlook.Inspector inspector) { NewInspector?.Invoke(this, inspector, string.Empty); }
    }
}
