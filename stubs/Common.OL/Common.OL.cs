// Stand-in for the maker's shared Outlook helpers (AddinExpress.AddIns.Common.OL), written from their callers.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.AddIns.Common.OL
{
    public static class adxUtils
    {
        // The folder of the calling add-in's assembly.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppDirectory() { return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location); }
    }

    public static class Utils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppVersion() { return Assembly.GetCallingAssembly().GetName().Version.ToString(); }
    }

    public static class MAPIFunctions
    {
        const string PR_BODY = "http://schemas.microsoft.com/mapi/proptag/0x1000001F";

        // The plain-text body read from the MAPI property store that MailItem.MAPIOBJECT hands out.
        public static string GetBody(object mapiObject)
        {
            var store = mapiObject as PropertyAccessor;
            return store == null ? string.Empty : Convert.ToString(store.GetProperty(PR_BODY));
        }
    }
}
