namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// Outlook's major versions; each value is the major number of Application.Version.
    /// </summary>
    internal enum OutlookVersion
    {
        Outlook9 = 9,
        Outlook10 = 10,
        Outlook11 = 11,
        Outlook12 = 12,
        Outlook14 = 14,
        Outlook15 = 15,
        Outlook16 = 16
    }
}
