// Stand-in for the maker's shared add-in template library (the dialog template, about and trial forms), written from its callers.
using AddinExpress.MSO;

namespace AddinExpress.AddIns.Templates
{
    public static class adxSkinUtils
    {
        // The skin that matches each Office colour scheme.
        public static string GetSkinName(OfficeColorScheme scheme)
        {
            switch (scheme)
            {
                case OfficeColorScheme.Silver: return "Office 2007 Silver";
                case OfficeColorScheme.Black: return "Office 2007 Black";
                case OfficeColorScheme.Colorful: return "Office 2013";
                case OfficeColorScheme.DarkGray: return "Office 2013 Dark Gray";
                case OfficeColorScheme.White: return "Office 2013 White";
                default: return "Office 2007 Blue";
            }
        }
    }
}
