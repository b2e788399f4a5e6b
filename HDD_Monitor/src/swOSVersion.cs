using System;

namespace HDD_Monitor {
	/// <summary>
	/// A static class to get Windows version and OS environment powered by
	/// System.Environment libaries.
	/// </summary>
	public static class swOSVersion {

		/// <summary>
		/// Gets the OS service pack name. 
		/// 
		/// Example:
		/// The a Windows 7 x64 would return "Service Pack 1". 
		/// </summary>
		/// <returns>String containing returned OS pack name.</returns>
		public static string GetServicePack() {
			return Environment.OSVersion.ServicePack;
		}

		/// <summary>
		/// Gets the service pack number as listed by the OS version. This function
		/// returns an integer of the service pack.  
		/// 
		/// Example: 
		/// The a Windows 7 x64 would return "1".
		/// </summary>
		/// <returns>Integer containing returned OS service pack</returns>
		public static int GetServicePackNumber() {
			// On Windows the revision field carries the service pack major number in its high 16
			// bits, so this gives 1 for Service Pack 1 and 0 when no service pack is installed.
			return Environment.OSVersion.Version.MajorRevision;
		}

		/// <summary>
		/// Function to return the OS version known to this program at current time.
		/// </summary>
		/// <returns>Constant contain enum of OS version</returns>
		public static WindowsVersion GetWindowsVersion() {
			// Order matters: the 6.1 and 6.0 checks must run before the fallback. Any 6.x with a
			// minor of 2 or more, and any major above 6, falls through to UnknownUpper.
			if( Environment.OSVersion.Version.Major == 6
				&& Environment.OSVersion.Version.Minor == 1 ) {
				return WindowsVersion.Windows7;
			} else if( Environment.OSVersion.Version.Major == 6
				&& Environment.OSVersion.Version.Minor == 0 ) {
				return WindowsVersion.Vista;
			} else if( Environment.OSVersion.Version.Major == 5 ) {
				return WindowsVersion.XP;
			} else if( Environment.OSVersion.Version.Major < 5 ) {
				//Unknown older OS version... hmm.
				return WindowsVersion.UnknownLower;
			}
			//Unknown newer OS version.
			return WindowsVersion.UnknownUpper;

		}

		/// <summary>
		/// Boolean function to check if OS is Windows XP. 
		/// </summary>
		/// <returns>Boolean value indicating True for XP otherwise false.</returns>
		public static bool isWindowsXP() {
			if( GetWindowsVersion() == WindowsVersion.XP ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Boolean function to check if OS is Windows Vista.
		/// </summary>
		/// <returns>Boolean value indicating True for Vista otherwise false.</returns>
		public static bool isWindowsVista() {
			if( GetWindowsVersion() == WindowsVersion.Vista ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Boolean function to check if OS is Windows 7.
		/// </summary>
		/// <returns>Boolean value indicating True for 7 otherwise false.</returns>
		public static bool isWindows7() {
			if( GetWindowsVersion() == WindowsVersion.Windows7 ) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// A enum of currently know Windows OS version
		/// </summary>
		public enum WindowsVersion {
			/// <summary>
			/// These values are not in release order (UnknownUpper sits below XP), so compare them
			/// only for equality, never with &lt; or &gt;.
			/// </summary>
			UnknownLower,
			UnknownUpper,
			XP,
			Vista,
			Windows7
		}
	}
}
