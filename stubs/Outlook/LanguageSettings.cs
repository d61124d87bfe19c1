// Stand-in for Office's shared object model (Microsoft.Office.Core): the language settings Outlook hands out,
// answered from the machine's installed and current UI cultures.
using System;
using System.Globalization;

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID { msoLanguageIDInstall = 1, msoLanguageIDUI = 2 }

    public class LanguageSettings
    {
        public int get_LanguageID(MsoAppLanguageID id)
        {
            switch (id)
            {
                case MsoAppLanguageID.msoLanguageIDInstall: return CultureInfo.InstalledUICulture.LCID;
                case MsoAppLanguageID.msoLanguageIDUI: return CultureInfo.CurrentUICulture.LCID;
                default: throw new ArgumentOutOfRangeException("id");
            }
        }
    }
}
