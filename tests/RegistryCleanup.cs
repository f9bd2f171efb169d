using Microsoft.Win32;

namespace UAutoTranslate.Tests {
	/// <summary>
	/// Removes the keys a test created, so the registry is left as it was found.
	/// </summary>
	internal static class RegistryCleanup {
		/// <summary>
		/// Deletes the key at path and then each parent of it, while they hold no values and no subkeys.
		/// </summary>
		public static void RemoveEmptyKeys(RegistryKey root, string path) {
			for(; path.Length > 0; path = path.Substring(0, System.Math.Max(path.LastIndexOf('\\'), 0))) {
				using(RegistryKey key = root.OpenSubKey(path)) {
					if(key == null)
						continue;
					if(key.ValueCount > 0 || key.SubKeyCount > 0)
						return;
				}
				root.DeleteSubKey(path);
			}
		}
	}
}
