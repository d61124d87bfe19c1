using System.Runtime.InteropServices;

/// <summary>
/// adxWindows is a utility class to manipulate Win32 platform components.
/// </summary>
namespace AddinExpress.AddIns.OutlookAlert
{
	/// <summary>
	/// Thin P/Invoke wrapper; holds no state.
	/// </summary>
	public static class adxWindows
	{		
		/// <summary>
		/// ExactSpelling: binds GetUserDefaultLCID only, no A/W suffix lookup.
		/// </summary>
		[ DllImport	( "kernel32.dll", EntryPoint = "GetUserDefaultLCID", ExactSpelling = true ) ]
		public static extern int GetUserDefaultLCID ();
	}
}
