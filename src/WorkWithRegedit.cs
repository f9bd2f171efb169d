using Microsoft.Win32;
using System.Windows;

namespace UAutoTranslate {
	/// <summary>
	/// Статичний клас для роботи з системним регістром.
	/// </summary>
	public static class WorkWithRegedit {
		/// <summary>
		/// Отримує значення у вказаному ключі реєстра.
		/// </summary>
		/// <param name="keyname">Повне ім'я ключа</param>
		/// <returns>Повертає рядок.</returns>
		private static string GetRegValue(string keyname) {
			// OpenSubKey returns null when the key is absent. The null propagates, so a missing
			// key or missing value both yield null.
			using(RegistryKey myKey = Registry.CurrentUser.OpenSubKey("Software\\UAutoTranslate")) {
				// Any stored value type is returned as its ToString form.
				return  myKey?.GetValue(keyname)?.ToString();
			}
		}

		/// <summary>
		/// Встановлює значення у вказаному ключі реєстра.
		/// </summary>
		/// <param name="keyname">Повне ім'я ключа</param>
		/// <param name="keyvalue">Значення</param>
		private static void SetRegValue(string keyname, string keyvalue) {
			// CreateSubKey opens the key or creates it under HKEY_CURRENT_USER, so the first write
			// creates it.
			using(RegistryKey myKey = Registry.CurrentUser.CreateSubKey("Software\\UAutoTranslate")) {
				// Values are written as strings. The bool getters read them back with bool.Parse,
				// so they must be "True" or "False" in any letter case.
				myKey.SetValue(keyname, keyvalue);
			}
		}

		/// <summary>
		/// Отримує значення теми програми
		/// </summary>
		/// <returns>Повертает рядок, де міститься назва теми.</returns>
		public static string GetThemeValue() { return GetRegValue("Theme"); }
		/// <summary>
		/// Встановлює значення теми програми
		/// </summary>
		/// <param name="themeName">Назва теми</param>
		public static void SetThemeValue(string themeName) { SetRegValue("Theme", themeName); }

		/// <summary>
		/// Отримує значення мови програми за замовчуванням
		/// </summary>
		/// <returns>Повертает рядок, де міститься назва мови.</returns>
		public static string GetDefaultLangValue() { return GetRegValue("DefaultLang"); }
		/// <summary>
		/// Встановлює значення мови програми за замовчуванням
		/// </summary>
		/// <param name="DefaultLang">Назва мови</param>
		public static void SetDefaultLangValue(string DefaultLang) { SetRegValue("DefaultLang", DefaultLang); }

		/// <summary>
		/// Витягає значення з системного регістра про автооновлення.
		/// </summary>
		/// <returns>Якшо ключа не існує, тоді повертає false.</returns>
		public static bool GetIsAutoUpdateValue() {
			// A missing value yields false. Any other text makes bool.Parse throw FormatException.
			// The value is read twice.
			if(GetRegValue("IsAutoUpdate") != null)
				return bool.Parse(GetRegValue("IsAutoUpdate"));
			else
				return false;
		}
		/// <summary>
		/// Встановлює значення у системний регістр.
		/// </summary>
		/// <param name="IsAutoUpdate">Аргумент, що вкаже що має бути встановлено.</param>
		public static void SetIsAutoUpdateValue(string IsAutoUpdate) { SetRegValue("IsAutoUpdate", IsAutoUpdate); }

		/// <summary>
		/// Витягає значення з системного регістра про стиль рамок вікна.
		/// </summary>
		/// <returns>Якшо ключа не існує, тоді повертає false.</returns>
		public static bool GetIsDefaultWindowBorderValue() {
			// Same rule: missing means false, and text other than True or False throws.
			if(GetRegValue("IsDefaultWindowBorder") != null)
				return bool.Parse(GetRegValue("IsDefaultWindowBorder"));
			else
				return false;
		}
		/// <summary>
		/// Встановлює значення у системний регістр.
		/// </summary>
		/// <param name="IsDefaultWindowBorder">Аргумент, що вкаже що має бути встановлено.</param>
		public static void SetIsDefaultWindowBorderValue(string IsDefaultWindowBorder) { SetRegValue("IsDefaultWindowBorder", IsDefaultWindowBorder); }

		/// <summary>
		/// Витягає значення з системного регістра про адмін права.
		/// </summary>
		/// <returns>Якшо ключа не існує, тоді повертає false.</returns>
		public static bool GetIsAutoAdminValue() {
			// Same rule: missing means false, and text other than True or False throws.
			if(GetRegValue("IsAutoAdmin") != null)
				return bool.Parse(GetRegValue("IsAutoAdmin"));
			else
				return false;
		}
		/// <summary>
		/// Встановлює значення у системний регістр.
		/// </summary>
		/// <param name="IsAutoAdmin">Аргумент, що вкаже що має бути встановлено.</param>
		public static void SetIsAutoAdminValue(string IsAutoAdmin) { SetRegValue("IsAutoAdmin", IsAutoAdmin); }

		/// <summary>
		/// Витягає значення з системного регістра про перекладені програми.
		/// </summary>
		/// <returns>Якшо ключа не існує, тоді повертає null.</returns>
		public static string GetTranslatedValue() {
				// Returns the string written by SetTranslatedValue, for example "True,False;", or
				// null if nothing was ever written.
				return GetRegValue("Translated");
		}
		/// <summary>
		/// Встановлює значення у системний регістр. Інформація про перекладені програми.
		/// </summary>
		/// <param name="Translated">Аргумент, що вкаже що має бути встановлено.</param>
		public static void SetTranslatedValue(string Translated) { SetRegValue("Translated", Translated); }
	}
}
