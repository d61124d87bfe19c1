/*
 * Holds the message shown when the licensing component cannot be loaded, and a lookup from the
 * activation flag to the version suffix: empty when activated, " Trial" when not.
 */
using System.Collections.Generic;

namespace AddinExpress.AddIns.OutlookAlert
{
    internal static class Consts
    {
        internal const string msgAdxThreadError = "The licensing component of the Attachment Alarm add-in could not be loaded. Please reinstall the add-in.";

        /// <summary>
        /// The version suffix keyed by the activation flag.
        /// </summary>
        internal static readonly Dictionary<bool, string> RegSuffixes = new Dictionary<bool, string>
        {
            { true, string.Empty },
            { false, " Trial" }
        };
    }
}
