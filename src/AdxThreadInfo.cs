/*
 * Wraps a COM object created in the constructor and exposes its flags and day count, which fall
 * back to false and 0 when creation failed. The same object is passed to the about and trial
 * forms, along with a support mailto link built from add-in, Outlook and system details. Callers
 * use it in a using block. Disposal calls Method3 and releases the COM object, so each use gets a
 * fresh one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using DevExpress.XtraBars;

using AddinExpress.AddIns.Common.OL;
using AddinExpress.AddIns.Templates;

namespace AddinExpress.AddIns.OutlookAlert
{
    internal class AdxThreadInfo : IDisposable
    {
        private const string ProductTitle = "Attachment Alarm for Outlook";
        private const string ProductEdition = "";
        private const string HelpFileName = "help.chm";
        private const string SupportAddress = "support@vendor.example";
        private const string VisitSiteUrl = "http://www.vendor.example/email-attachments-missing-outlook-addins/index.php?r1=visitsite&r2=attachalarm&r3=about";
        private const string PurchaseUrl = "http://www.vendor.example/purchase/index.php?r1=purchase&r2=attachalarm&r3=about";
        private const string TrialProductId = "{25EFFA75-D48F-4055-B09A-BAA2CE8120CF}";

        /// <summary>
        /// Null when creation failed; the flag and day properties then report false and 0.
        /// </summary>
        private AdxAAOThread.AAOThreadClass appObject;

        internal AdxAAOThread.AAOThreadClass AppObject
        {
            get { return appObject; }
        }

        internal string InfRec
        {
            get
            {
                // Read by name through reflection-based late binding and cast to string.
                return (string)appObject.GetType().InvokeMember("Property5", BindingFlags.GetProperty, null, appObject, null);
            }
        }

        internal string DataPtr
        {
            get
            {
                return (string)appObject.GetType().InvokeMember("Property6", BindingFlags.GetProperty, null, appObject, null);
            }
        }

        internal bool ActivatedVersion
        {
            // False both when the object is missing and when Property4 is false, so a failed
            // creation counts as not activated.
            get { return appObject != null && appObject.Property4; }
        }

        internal bool RegisteredVersion
        {
            get { return appObject != null && appObject.Property3; }
        }

        internal int TrialDays
        {
            get
            {
                // With no object the result is 0, which ItemSend treats as no days left when not
                // activated.
                if (appObject != null)
                    return appObject.Property7;
                return 0;
            }
        }

        internal AdxThreadInfo()
        {
            try
            {
                // On failure the catch reports the error, shows the trial form and leaves
                // appObject null, so the guarded call below is skipped.
                appObject = new AdxAAOThread.AAOThreadClass();
            }
            catch
            {
                MessageBox.Show(Consts.msgAdxThreadError, ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowTrialForm();
                appObject = null;
            }
            if (appObject != null)
                appObject.Method1("Add-in Express\\Attachments Alarm for Outlook", "TLAA2");
        }

        internal string LoadStr(string name)
        {
            object value;
            // The value comes back as an object through an out parameter; Convert.ToString turns
            // null into an empty string.
            appObject.Method5(name, out value);
            return Convert.ToString(value);
        }

        /// <summary>
        /// An explicit implementation, so it runs through using or a cast to IDisposable. Method3
        /// is called before the COM reference is released.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (appObject != null)
            {
                appObject.Method3();
                if (Marshal.IsComObject(appObject))
                    Marshal.ReleaseComObject(appObject);
            }
        }

        internal string GenerateSupportMail()
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            bool activated = ActivatedVersion;
            // The suffix is picked from Consts.RegSuffixes by the activation flag.
            string fullVersion = string.Concat(version, Consts.RegSuffixes[activated]);
            string mailFormat = "mailto:{0}?subject={1}&body={2}";
            string subject = Uri.EscapeUriString(string.Format("{0} version {1}/{2}", ProductTitle, fullVersion, OutlookUtils.Instance.Version));
            string bodyFormat = "{0} ({1})\n{2}{3} ({4}) {5}, {6}Locale - {7}\n{8}, User locale - {9}";
            LanguageSettings languageSettings = OutlookUtils.Instance.OutlookApp.LanguageSettings;
            // An MUI pack is reported when the install language ID differs from the UI language
            // ID.
            bool muiPack = languageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDInstall) != languageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI);
            // Placeholder {3} gets " 64-bit" only in a 64-bit process, where IntPtr.Size is 8.
            string body = string.Format(bodyFormat,
                ProductTitle,
                fullVersion,
                OutlookUtils.Instance.ProductName,
                IntPtr.Size == 8 ? " 64-bit" : string.Empty,
                OutlookUtils.Instance.Version,
                string.Empty,
                muiPack ? "MUI Pack " : string.Empty,
                OutlookUtils.Instance.OutlookCulture.EnglishName,
                Environment.OSVersion.VersionString,
                new CultureInfo(adxWindows.GetUserDefaultLCID()).EnglishName);
            // Subject and body are escaped separately before they go into the mailto format.
            return string.Format(mailFormat, SupportAddress, subject, Uri.EscapeUriString(body));
        }

        private static string HelpFilePath
        {
            // GetFileName drops any directory part, so the file is looked up in the application
            // directory.
            get { return Path.Combine(adxUtils.GetAppDirectory(), Path.GetFileName(HelpFileName)); }
        }

        internal DialogResult ShowAboutForm(BarItemVisibility Support)
        {
            // The edition is added in parentheses only when it is non-empty.
            string title = ProductEdition.Length > 0 ? string.Format("{0} ({1})", ProductTitle, ProductEdition) : ProductTitle;
            RegistratorInfo info = new RegistratorInfo(title, GenerateSupportMail(), VisitSiteUrl, PurchaseUrl, Utils.GetAppVersion(), HelpFilePath, appObject);
            aboutForm form = new aboutForm(info);
            // Sets whether the support button shows; the first-start call passes Always.
            form.btnSupport.Visibility = Support;
            return form.ShowDialog();
        }

        internal DialogResult ShowAboutForm(Control centerInControl)
        {
            RegistratorInfo info = new RegistratorInfo(ProductTitle, GenerateSupportMail(), VisitSiteUrl, PurchaseUrl, Utils.GetAppVersion(), HelpFilePath, appObject);
            aboutForm form = new aboutForm(info);
            return form.ShowDialog();
        }

        internal DialogResult ShowTrialForm()
        {
            // Same as the about form, except that the trial product ID takes the place of the app
            // version.
            RegistratorInfo info = new RegistratorInfo(ProductTitle, GenerateSupportMail(), VisitSiteUrl, PurchaseUrl, TrialProductId, HelpFilePath, appObject);
            trialForm form = new trialForm(info);
            return form.ShowDialog();
        }
    }
}
