/*
 * Checks that WorkWithRegedit settings read back as written, and that a bool setting never written
 * reads false. Dispose deletes the two values the tests write, then removes the settings key if it
 * is left empty.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace UAutoTranslate.Tests {
	public class WorkWithRegeditTests : IDisposable {
		private const string SettingsKey = @"Software\UAutoTranslate";

		public void Dispose() {
			using(RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey, true)) {
				key?.DeleteValue("Theme", false);
				key?.DeleteValue("IsAutoUpdate", false);
			}
			RegistryCleanup.RemoveEmptyKeys(Registry.CurrentUser, SettingsKey);
		}

		[Fact]
		public void StringSettingIsReadBack() {
			WorkWithRegedit.SetThemeValue("DarkViolet");

			Assert.Equal("DarkViolet", WorkWithRegedit.GetThemeValue());
		}

		[Fact]
		public void BoolSettingIsReadBack() {
			// The bool is written as its string form, "True", and read back as a bool.
			WorkWithRegedit.SetIsAutoUpdateValue(true.ToString());

			Assert.True(WorkWithRegedit.GetIsAutoUpdateValue());
		}

		[Fact]
		public void BoolSettingNeverWrittenReadsFalse() {
			Assert.False(WorkWithRegedit.GetIsAutoAdminValue());
		}
	}
}
