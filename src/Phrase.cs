using System;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// One alarm keyword or phrase and whether it is checked.
    /// </summary>
    public class Phrase
    {
        public string Text = string.Empty;
        public bool Enable = true;
    }
}
