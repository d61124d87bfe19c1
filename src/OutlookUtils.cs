using System;
using System.Globalization;
using Microsoft.Office.Core;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// The Outlook application the add-in runs in, and helpers for its items.
    /// </summary>
    internal class OutlookUtils
    {
        private const string PR_ATTACHMENT_HIDDEN = "http://schemas.microsoft.com/mapi/proptag/0x7FFE000B";

        internal static readonly OutlookUtils Instance = new OutlookUtils();

        internal static OutlookVersion AppVersion;

        private Outlook._Application outlookApp;

        /// <summary>
        /// Keeps the application and takes AppVersion from the major number of its Version.
        /// </summary>
        internal static void Initialize(Outlook._Application app)
        {
            Instance.outlookApp = app;
            AppVersion = (OutlookVersion)int.Parse(app.Version.Split('.')[0], CultureInfo.InvariantCulture);
        }

        internal Outlook._Application OutlookApp
        {
            get { return outlookApp; }
        }

        internal string Version
        {
            get { return outlookApp.Version; }
        }

        internal string ProductName
        {
            get { return outlookApp.Name; }
        }

        internal CultureInfo OutlookCulture
        {
            get { return new CultureInfo(outlookApp.LanguageSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI)); }
        }

        internal bool IsMailItem(object item)
        {
            return item is Outlook.MailItem;
        }

        /// <summary>
        /// True when the message carries at least one attachment that is not hidden; an inline
        /// picture is hidden.
        /// </summary>
        internal bool HasVisibleAttachment(Outlook.MailItem msg)
        {
            for (int i = 1; i <= msg.Attachments.Count; i++)
            {
                if (!true.Equals(msg.Attachments[i].PropertyAccessor.GetProperty(PR_ATTACHMENT_HIDDEN)))
                    return true;
            }
            return false;
        }
    }
}
