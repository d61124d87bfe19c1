/*
 * Outlook add-in module that checks outgoing mail with no visible attachment for configured
 * phrases, first in the subject and then in the body, and asks the user whether to send anyway. A
 * ribbon button and a command-bar button both open the settings dialog. Initialization sets up the
 * utilities, the settings and explorer tracking. Startup completion reads registry state and may
 * show the about form and help once. NewInspector stores the quoted body of replies and forwards
 * in a user property that ItemSend reads back. Most handlers stop early when the host version is
 * below Outlook11.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Drawing;
using System.Windows.Forms;

using Outlook = Microsoft.Office.Interop.Outlook;

using AddinExpress.MSO;

using AddinExpress.AddIns.Common.OL;
using AddinExpress.AddIns.OutlookAlert.Properties;
using AddinExpress.AddIns.Templates;
using DevExpress.XtraBars;

namespace AddinExpress.AddIns.OutlookAlert
{
    #region ADX Designer generated code
    [ProgIdAttribute("olOutlookAlert.AddinModule")]
    [GuidAttribute("FF318449-821A-4B38-BAAB-945272D01855")]
    public partial class AddinModule : ADXAddinModule
    {
        private ADXRibbonTab ribtabIxneNexCom;
        private ADXRibbonGroup ribgrIxneNexCom;
        private ADXRibbonButton rbtnOutlookAlert;
        private ADXOlExplorerCommandBar cmdbarIxneNexCom;
        private ADXCommandBarPopup cmdppTools;
        private ADXCommandBarButton cmdbtnSettings;
        private ADXOutlookAppEvents adxOutlookEvents;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in AddinStartupComplete and null until then; ShowHelpAbout reads and clears its
        /// FirstStart flag.
        /// </summary>
        internal adxRegistry Reg;
        #region ADX Designer generated code

        /// <summary>
        /// Builds the explorer ribbon tab, group and button, and the explorer command bar with a
        /// Tools popup holding the settings button. Both buttons lead to ShowSettings, using images
        /// 1 and 0 of imageList. It then hooks the Outlook events and the module's lifecycle
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.ribtabIxneNexCom = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.ribgrIxneNexCom = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.rbtnOutlookAlert = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cmdbarIxneNexCom = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.cmdppTools = new AddinExpress.MSO.ADXCommandBarPopup(this.components);
            this.cmdbtnSettings = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            // 
            // ribtabIxneNexCom
            // 
            this.ribtabIxneNexCom.Caption = "IxneNex.com";
            this.ribtabIxneNexCom.Controls.Add(this.ribgrIxneNexCom);
            this.ribtabIxneNexCom.Id = "IXNENEX.OUTLOOK.RIBBON.TAB";
            this.ribtabIxneNexCom.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribtabIxneNexCom.Shared = true;
            // 
            // ribgrIxneNexCom
            // 
            this.ribgrIxneNexCom.Caption = "Ixnenex.com";
            this.ribgrIxneNexCom.Controls.Add(this.rbtnOutlookAlert);
            this.ribgrIxneNexCom.Id = "adxRibbonGroup_c831ade29fa148a58518c41bd1fa7ae1";
            this.ribgrIxneNexCom.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrIxneNexCom.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // rbtnOutlookAlert
            // 
            this.rbtnOutlookAlert.Caption = "Attachment Alarm";
            this.rbtnOutlookAlert.Id = "adxRibbonButton_e24dd525efec431f91ee815cfd0e7277";
            this.rbtnOutlookAlert.Image = 1;
            this.rbtnOutlookAlert.ImageList = this.imageList;
            this.rbtnOutlookAlert.ImageTransparentColor = System.Drawing.Color.White;
            this.rbtnOutlookAlert.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.rbtnOutlookAlert.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.rbtnOutlookAlert.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.rbtnOutlookAlert_OnClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "attach-32.ico");
            this.imageList.Images.SetKeyName(1, "attach-32.bmp");
            // 
            // cmdbarIxneNexCom
            // 
            this.cmdbarIxneNexCom.CommandBarName = "Menu bar";
            this.cmdbarIxneNexCom.CommandBarTag = "31014d79-9489-49c2-8dba-bd6cdac26119";
            this.cmdbarIxneNexCom.Controls.Add(this.cmdppTools);
            this.cmdbarIxneNexCom.Enabled = false;
            this.cmdbarIxneNexCom.Temporary = true;
            this.cmdbarIxneNexCom.UpdateCounter = 17;
            // 
            // cmdppTools
            // 
            this.cmdppTools.Caption = "Tools";
            this.cmdppTools.Controls.Add(this.cmdbtnSettings);
            this.cmdppTools.ControlTag = "{35BDEA9E-C445-4488-B34F-0979C03F78D3}";
            this.cmdppTools.Id = 30007;
            this.cmdppTools.Temporary = true;
            this.cmdppTools.UpdateCounter = 4;
            // 
            // cmdbtnSettings
            // 
            this.cmdbtnSettings.Caption = "Attachment Alarm";
            this.cmdbtnSettings.ControlTag = "8339e6d8-213e-47dd-bbbe-2b8f8c8bf817";
            this.cmdbtnSettings.Image = 0;
            this.cmdbtnSettings.ImageList = this.imageList;
            this.cmdbtnSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.cmdbtnSettings.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.cmdbtnSettings.Temporary = true;
            this.cmdbtnSettings.UpdateCounter = 8;
            this.cmdbtnSettings.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.cmdbtnSettings_Click);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.ItemSend += new AddinExpress.MSO.ADXOlItemSend_EventHandler(this.adxOutlookEvents_ItemSend);
            this.adxOutlookEvents.NewInspector += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_NewInspector);
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);
            // 
            // ADXAddinModule   
            // 
            this.AddinName = "Attachment Alert for Outlook";
            this.Namespace = "Ixnenex";
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.AddinBeginShutdown += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinBeginShutdown);
            this.OfficeColorSchemeChanged += new AddinExpress.MSO.OfficeColorSchemeChanged_EventHandler(this.AddinModule_OfficeColorSchemeChanged);

        }
        #endregion

        #region Add-in Express automatic code

        // Required by Add-in Express - do not modify
        // the methods within this region

        public override System.ComponentModel.IContainer GetContainer()
        {
            // Creates the container on demand, so a caller gets one even before
            // InitializeComponent has run.
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// Runs when the assembly is registered for COM; the library handles registering the add-in
        /// with the host.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(System.Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }

        [ComUnregisterFunction()]
        public static void AddinUnregister(System.Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }
        #endregion
        #endregion

        public AddinModule()
            : base()
        {
            // The skin assembly is registered before InitializeComponent creates the look-and-feel
            // component, so ChangeSkinStyle can later pick a skin from it by name.
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.IxnenexSP).Assembly);
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The library's current module cast with as, so it is null if that instance is of another
        /// type.
        /// </summary>
        internal static AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }

        internal AddinSettings Settings
        {
            get
            {
                return AddinSettings.Instance;
            }
        }

        internal OutlookUtils OutlookUtils
        {
            get
            {
                return AddinExpress.AddIns.OutlookAlert.OutlookUtils.Instance;
            }
        }
        #region reply/forward
        /// <summary>
        /// Read by NewInspector. While either flag is true, the next inspector that shows a mail
        /// item gets its body stored, and both flags are cleared. If the item is not a mail item,
        /// they stay set.
        /// </summary>
        internal static bool isRunReplyEvent = false;
        internal static bool isRunForwardEvent = false;
        #endregion
        #endregion


        internal Outlook._Application OutlookApp
        {
            get { return this.HostApplication as Outlook._Application; }
        }
        #region Actions

        private void cmdbtnSettings_Click(object sender)
        {
            ShowSettings();
        }

        private void ShowSettings()
        {
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                System.Windows.Forms.MessageBox.Show(
                    string.Format(@"This version of Outlook is not supported by the Attachment Alarm COM add-in. The add-in supports Outlook starting from version 2003. Current version is {0}",
                    AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion),
                    "Attachment Alarm",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            // The dialog gets the Office color scheme as an int and is disposed once it closes.
            using (frmSettings settings = new frmSettings((int)OfficeColorScheme))
                settings.ShowDialog();
        }

        private void ShowHelpAbout(BarItemVisibility Support)
        {
            // Runs only while the first-start flag is set, and the flag is cleared after the about
            // form and help file are shown. As a result they appear on the first startup and are
            // skipped on later ones.
            if (this.Reg.FirstStart)
            {
                using (AdxThreadInfo appInfo = new AdxThreadInfo())
                {
                    appInfo.ShowAboutForm(Support);
                    Help.ShowHelp(null, "help.chm");
                }
                Reg.FirstStart = false;
            }
        }

        private void rbtnOutlookAlert_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            this.ShowSettings();
        }

        #endregion

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // Utilities get the host application first, ahead of the version check that reads
            // AppVersion.
            AddinExpress.AddIns.OutlookAlert.OutlookUtils.Initialize(this.OutlookApp);
            // Below Outlook11 nothing else is set up, which is why the later handlers repeat this
            // check before they touch settings or explorer tracking.
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                return;
            }
            // From host major version 14 on, UseForRibbon is turned off for the explorer command
            // bar.
            if (this.HostMajorVersion >= 14)
                this.cmdbarIxneNexCom.UseForRibbon = false;
            this.Settings.Initialize();
            this.InitializeExplorersManager();
            ChangeSkinStyle(OfficeColorScheme);
        }
        void ChangeSkinStyle(OfficeColorScheme theme)
        {
            // Maps the Office color scheme to a skin name and applies it as the default look and
            // feel for the skinned forms.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(adxSkinUtils.GetSkinName(theme));
        }
        private void AddinModule_OfficeColorSchemeChanged(object sender, OfficeColorScheme theme)
        {
            ChangeSkinStyle(this.OfficeColorScheme);
        }
        
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // Created before the version check, so Reg is set even on an unsupported host.
            Reg =  new adxRegistry(CurrentInstance.RegistryKey);
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                System.Windows.Forms.MessageBox.Show(
                    string.Format(@"This version of Outlook is not supported by the Attachment Alarm COM add-in. The add-in supports Outlook starting from version 2003. Current version is {0}",
                    AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion.ToString()),
                    "Attachment Alarm",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            ShowHelpAbout(BarItemVisibility.Always);
        }

        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                return;
            }
            FinalizeExplorersManager();
        }
        #region ExplorersManager

        private ExplorersHelper explorersManager;
        private void InitializeExplorersManager()
        {
            Outlook.Explorers explorers = OutlookApp.Explorers;
            explorersManager = new ExplorersHelper(explorers);
            explorersManager.SelectionChange += new ExplorersHelper.SelectionChangeEventHandler(this.OnSelectionChange);
            // Explorers is a 1-based COM collection, hence the loop from 1 through Count. Each
            // explorer that is already open is passed to DoNewExplorer, so windows opened before
            // initialization are tracked too.
            if (explorers != null)
                for (int i = 1; i <= explorers.Count; ++i)
                {
                    Outlook.Explorer explorer = explorers[i];
                    explorersManager.DoNewExplorer(explorer);
                }
        }

        private void FinalizeExplorersManager()
        {
            if (explorersManager != null)
            {
                // Unsubscribing before Dispose and then nulling the field make a second call do
                // nothing.
                explorersManager.SelectionChange -= new ExplorersHelper.SelectionChangeEventHandler(this.OnSelectionChange);
                explorersManager.Dispose();
                explorersManager = null;
            }
        }

        private void OnSelectionChange(ExplorerHelper ExplorerHlp)
        {
        }

        #endregion

        private void adxOutlookEvents_ItemSend(object sender, ADXOlItemSendEventArgs e)
        {
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                return;
            }
            using (AdxThreadInfo appInfo = new AdxThreadInfo())
            {
                // Example: when not activated with TrialDays at 1, the trial form is shown and
                // checking goes on. At 0 the form is shown, the feature and all phrases are
                // disabled, and the send proceeds unchecked because Cancel stays false. If the COM
                // object could not be created, ActivatedVersion is false and TrialDays is 0, so
                // this second path is taken.
                if (!appInfo.ActivatedVersion && (appInfo.TrialDays <= 1))
                {
                    appInfo.ShowTrialForm();
                }
                if (!appInfo.ActivatedVersion && (appInfo.TrialDays <= 0))
                {
                    Settings.Enable = false;
                    Settings.DisableAllPhrases();
                    return;
                }
            }
            // Only mail items are checked, and only while the feature is enabled; anything else is
            // sent unchanged.
            if (Settings.Enable && this.OutlookUtils.IsMailItem(e.Item))
            {
                Outlook.MailItem msg = e.Item as Outlook.MailItem;
                if (msg != null)
                {
                    if (!msg.Saved)
                        msg.Save();
                    // Phrases are searched only when there is no visible attachment; with one, the
                    // send goes ahead without a prompt.
                    if (!this.OutlookUtils.HasVisibleAttachment(msg))
                    {
                        // REPLYBODY holds the string array written by NewInspector, and its parts
                        // are joined into one string. Any failure while reading it leaves
                        // hiddenBody empty, and the check then runs without it.
                        string hiddenBody = "";
                        try
                        {
                            Outlook.UserProperty userProperty = msg.UserProperties["REPLYBODY"];
                            if (userProperty != null)
                            {
                                string[] value = userProperty.Value as string[];
                                for (int i = 0; i < value.Length; i++)
                                    hiddenBody += value[i];
                            }
                        }
                        catch { hiddenBody = string.Empty; }

                        string bodyText = msg.Body;
                        // An empty Body is read again from the underlying MAPI object.
                        if (bodyText == string.Empty)
                            bodyText = AddinExpress.AddIns.Common.OL.MAPIFunctions.GetBody(msg.MAPIOBJECT);

                        string foundPhrase = string.Empty;
                        string alertMessage = string.Empty;
                        bool bSubject = false;
                        // A null or empty subject is not searched, so the body alone decides.
                        if (!string.IsNullOrEmpty(msg.Subject))
                            bSubject = Settings.CheckExistsExpressions(msg.Subject, out foundPhrase, hiddenBody);
                        // The body check runs only when the subject holds no phrase, so the alert
                        // names the subject's phrase if there is one, else the body's.
                        if (bSubject ||
                            Settings.CheckExistsExpressions(bodyText, out foundPhrase, hiddenBody))
                        {
                            alertMessage = "The following alarm key word has been found: " + Environment.NewLine + foundPhrase + Environment.NewLine + "The message contains no attachment.";
                        }
                        if (alertMessage.Length > 0)
                        {
                            alertMessage += Environment.NewLine +
                                Environment.NewLine + "Do you still want to send the message?";
                            // Answering No cancels the send; Yes lets it go.
                            if (MessageBox.Show(alertMessage, "Attachment Alarm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                e.Cancel = true;
                        }
                    }
                }
            }
            return;
        }

        private void adxOutlookEvents_NewInspector(object sender, object inspector, string folderName)
        {
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                return;
            }
            if (isRunReplyEvent || isRunForwardEvent)
            {
                // The body of a reply or forward as it opens is the quoted original. It is kept
                // so that ItemSend does not alarm on phrases that only the original holds.
                Outlook.MailItem msg = ((Outlook.Inspector)inspector).CurrentItem as Outlook.MailItem;
                if (msg != null)
                {
                    // A keywords-typed property whose value is a one-element array holding the
                    // body as the inspector opens.
                    Outlook.UserProperty userProperty = msg.UserProperties.Add("REPLYBODY", Outlook.OlUserPropertyType.olKeywords);
                    userProperty.Value = new string[] { msg.Body };
                    isRunReplyEvent = false;
                    isRunForwardEvent = false;
                }
            }
        }

        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            if (AddinExpress.AddIns.OutlookAlert.OutlookUtils.AppVersion < OutlookVersion.Outlook11)
            {
                return;
            }
        }
    }
}
