/*
 * Tests GetProgPath.ByName against uninstall entries that the constructor writes under HKLM. One
 * entry has an InstallLocation, one has only a quoted DisplayIcon, and one sits in the Wow6432Node
 * list. xUnit builds a new instance for each test, so each test gets fresh entries. Dispose then
 * deletes the entries and any parent keys left empty.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace UAutoTranslate.Tests {
	/// <summary>
	/// Writes its own uninstall entries into both lists that GetProgPath searches.
	/// </summary>
	public class GetProgPathTests : IDisposable {
		private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
		private const string Uninstall32 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
		private const string Entry = "UAutoTranslate.Tests entry";

		public GetProgPathTests() {
			using(RegistryKey key = Registry.LocalMachine.CreateSubKey(Uninstall + "\\" + Entry)) {
				key.SetValue("DisplayName", "UAT Test Installed");
				key.SetValue("InstallLocation", @"C:\Games\Installed");
			}
			// This entry has no InstallLocation, so ByName must fall back to DisplayIcon. It is
			// stored in quotes, which the test expects stripped.
			using(RegistryKey key = Registry.LocalMachine.CreateSubKey(Uninstall + "\\" + Entry + " icon")) {
				key.SetValue("DisplayName", "UAT Test Icon Only");
				key.SetValue("DisplayIcon", "\"C:\\Games\\Icon\\game.exe\"");
			}
			// Its DisplayName appears in no entry under the main Uninstall list, so only a search
			// of Wow6432Node can find it.
			using(RegistryKey key = Registry.LocalMachine.CreateSubKey(Uninstall32 + "\\" + Entry)) {
				key.SetValue("DisplayName", "UAT Test 32-bit");
				key.SetValue("InstallLocation", @"C:\Games\Old");
			}
		}

		public void Dispose() {
			Registry.LocalMachine.DeleteSubKey(Uninstall + "\\" + Entry);
			Registry.LocalMachine.DeleteSubKey(Uninstall + "\\" + Entry + " icon");
			Registry.LocalMachine.DeleteSubKey(Uninstall32 + "\\" + Entry);
			// This deletes Uninstall only if it is empty. On a normal machine it holds other
			// programs' entries, so cleanup stops there.
			RegistryCleanup.RemoveEmptyKeys(Registry.LocalMachine, Uninstall);
			RegistryCleanup.RemoveEmptyKeys(Registry.LocalMachine, Uninstall32);
		}

		[Fact]
		public void InstallLocationIsReturned() {
			Assert.Equal(@"C:\Games\Installed", GetProgPath.ByName("UAT Test Installed"));
		}

		[Fact]
		public void DisplayIconWithoutQuotesIsReturnedWhenNoInstallLocation() {
			Assert.Equal(@"C:\Games\Icon\game.exe", GetProgPath.ByName("UAT Test Icon Only"));
		}

		[Fact]
		public void Wow6432NodeListIsSearchedWhenNoEntryMatches() {
			Assert.Equal(@"C:\Games\Old", GetProgPath.ByName("UAT Test 32-bit"));
		}

		[Fact]
		public void NameThatNothingMatchesGivesEmpty() {
			Assert.Equal("", GetProgPath.ByName("UAT Test Not Installed"));
		}
	}
}
