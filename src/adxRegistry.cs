/*
 * Reads and writes a FirstStart DWORD under a current-user registry key given at construction. A
 * missing key or missing value counts as a first start, any value other than 0 also does, and the
 * setter creates the key when it is absent.
 */
using Microsoft.Win32;

namespace AddinExpress.AddIns.OutlookAlert
{
    /// <summary>
    /// The add-in's values under HKEY_CURRENT_USER\registryKey.
    /// </summary>
    internal class adxRegistry
    {
        private readonly string registryKey;

        internal adxRegistry(string registryKey)
        {
            this.registryKey = registryKey;
        }

        /// <summary>
        /// True while the value has not been written.
        /// </summary>
        internal bool FirstStart
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey))
                    return key == null || key.GetValue("FirstStart") == null || (int)key.GetValue("FirstStart") != 0;
            }
            set
            {
                // CreateSubKey opens the key if it exists, so repeated writes overwrite the value:
                // true is stored as 1, false as 0.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKey))
                    key.SetValue("FirstStart", value ? 1 : 0, RegistryValueKind.DWord);
            }
        }
    }
}
