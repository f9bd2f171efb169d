/*
 * Installs or restores localization files for the selected program. `SByName` finds the install
 * path and array index and builds the link, and `SetLangFor` checks the path and starts
 * `StartDown`. `StartDown` awaits the download and optional zip extraction, saves the translated
 * flags to the registry, and tells the main window whether it worked. Download errors are caught
 * inside `StartDown` and shown in a message window. The static fields `link`, `progPath`, `msg`
 * and `TranslatedFlags` are shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.IO.Compression;
using System.IO;
using System.Windows;

namespace UAutoTranslate {
	internal static class SetLang {
		private static string link, progPath;
		private static ExeptionMessageWindows msg;
		#region Download

		/// <summary>
		/// The archive is extracted into a sibling folder named with `Save_path` plus "EX", e.g.
		/// `C:\Game\` becomes `C:\Game\EX`, and then merged over `Save_path` with xcopy.
		/// `Save_path` is joined by plain concatenation, so it is expected to end with a separator.
		/// </summary>
		private static void UnZip(string Save_path, string File_save_name) {
			using(ZipArchive archive = ZipFile.Open(Save_path + File_save_name, ZipArchiveMode.Read)) {
				// `ExtractToDirectory` throws if a target file already exists, so any leftover
				// folder from an earlier run is removed first.
				if(Directory.Exists(Save_path + "EX"))
					Directory.Delete(Save_path + "EX", true);

				archive.ExtractToDirectory(Save_path + "EX");
				XCopy(Save_path + "EX", Save_path);

				if(Directory.Exists(Save_path + "EX"))
					Directory.Delete(Save_path + "EX", true);
			}
		}

		/// <summary>
		/// Перемістить файли з одної папки в іншу.
		/// Файл запуску - "xcopy".
		/// </summary>
		/// <param name="source">Папка, що буде скопійована</param>
		/// <param name="distination">Куди буде скопійована</param>
		public static void XCopy(string source, string distination) {
			System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
			processStartInfo.FileName = "xcopy";
			// The paths are quoted so spaces work. `/E` copies subfolders, including empty ones,
			// and `/Y` overwrites without prompting.
			processStartInfo.Arguments = $@"""{source}"" ""{distination}"" /E /Y";
			processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			// This blocks until xcopy exits, so the temp folder is deleted only after copying
			// ends. The exit code is not checked.
			System.Diagnostics.Process.Start(processStartInfo).WaitForExit();
		}

		/// <summary>
		/// Відкриває шлях з виділеними об'єктом
		/// Файл запуску - "explorer".
		/// </summary>
		/// <param name="distination">Шлях до об'єкта, що буде виділено</param>
		public static void OpInExplorer(string distination) {
			// `/select` opens the folder with the given file highlighted.
			var processStartInfo = new System.Diagnostics.ProcessStartInfo {
				FileName = "explorer",
				Arguments = "/n, /select, " + distination
			};
			System.Diagnostics.Process.Start(processStartInfo).WaitForExit();
		}

		/// <summary>
		/// Скачати файл за певним шляхом.
		/// </summary>
		/// <param name="Download_link">Посилання</param>
		/// <param name="Save_path">Адрес збереження</param>
		/// <param name="File_save_name">Назва файла</param>
		/// <returns></returns>
		public static async Task DownloadFile(string Download_link, string Save_path, string File_save_name, bool unZip = false) {
			using(WebClient client = new WebClient()) {
				Uri uri = new Uri(Download_link);

				// `ProgressPercentage` runs from 0 to 100 and drives the main window's download
				// bar directly.
				client.DownloadProgressChanged += (s, e) => { //Progress Bar
					var w = (MainWindow) Application.Current.MainWindow;
					w.ProgrBarForDownload1.Value = e.ProgressPercentage;
				};

				// The file is saved to `Save_path` plus `File_save_name`, and extraction runs only
				// after the download has finished.
				await client.DownloadFileTaskAsync(uri, Save_path + File_save_name);
				if(unZip)
					UnZip(Save_path, File_save_name);
			}
		}
		#endregion Download

		#region Register
		private static string TranslatedFlags = "";

		/// <summary>
		/// This sets the flag at `index`, joins all flags with commas and ends with a semicolon.
		/// Example: flags {True, False}, index 1, restore false gives {True, True} and
		/// "True,True;". The buffer is reset afterwards so the next call starts empty.
		/// </summary>
		private static void RefreshList(int index, bool restore) {
			DataBank.IsTranslatedValue[index] = !restore;
			foreach(bool a in DataBank.IsTranslatedValue)
				TranslatedFlags = TranslatedFlags + a.ToString() + ",";
			TranslatedFlags = TranslatedFlags.Remove(TranslatedFlags.Length - 1) + ";";
			WorkWithRegedit.SetTranslatedValue(TranslatedFlags);
			TranslatedFlags = "";
		}
		#endregion Registe
		#region MaindDown
		/// <summary>
		/// As an async void method it cannot be awaited. The result reaches the user only through
		/// the message windows and `ShowTranslateResut`.
		/// </summary>
		private static async void StartDown(string Download_link, string Save_path, string File_save_name, bool unZip = false, int index = 0, bool restore = false) {
			try {
				await DownloadFile(Download_link, Save_path, File_save_name, unZip);

				RefreshList(index, restore);

				ShowTranslateResut(true);
			} catch(ArgumentNullException) {
				msg = new ExeptionMessageWindows("Схоже виникла помилка під час завантаження. Помилка адреси завантаження. Перевірте з'єднання.");
				msg.ShowDialog();
				ShowTranslateResut(false);
			} catch(WebException ex) {
				var text = ex.Message;

				// A `WebException` whose message contains "Unable to conn" is shown as a
				// connection problem. Every other `WebException` is shown as missing write
				// permission.
				msg = text.Contains("Unable to conn")
					? new ExeptionMessageWindows("Схоже виникла помилка під час завантаження. Перевірте з'єднання з інтернетом.\n")
					: new ExeptionMessageWindows("Схоже виникла помилка під час завантаження. Немає дозволу на редагування. Спробуйте запустити UAutoTranslate від імені адміністратора.\n");
				msg.ShowDialog();
				ShowTranslateResut(false);
			} catch(Exception ex) {
				msg = new ExeptionMessageWindows($"Схоже виникла помилка під час завантаження або розпакування.\n{ex.Message}");
				msg.ShowDialog();
				ShowTranslateResut(false);
			}
		}

		/// <summary>
		/// Перекладає задану програму 
		/// </summary>
		/// <param name="Download_link">Посилання</param>
		/// <param name="Save_path">Адрес збереження</param>
		/// <param name="File_save_name">Назва файла</param>
		/// <param name="unZip">Перуватви файл чи ні</param>
		/// <param name="XUnity">Ознака XUnity</param>
		/// <param name="Game_name">Назва гри</param>
		/// <param name="index">Індекс</param>
		/// <param name="restore">Відновлення файла</param>
		private static bool SetLangFor(string Download_link, string Save_path, string File_save_name, bool unZip = false, bool XUnity = false, string Game_name = "", int index = 0, bool restore = false) {
			// The path must contain a colon, such as a drive path like `C:\...`. Otherwise failure
			// is reported and nothing is downloaded.
			if (string.IsNullOrWhiteSpace(Save_path) || !Save_path.Contains(":")) {
				ShowTranslateResut(false);
				return false;
			}
			try {
				StartDown(Download_link, Save_path, File_save_name, unZip, index, restore);
				// `true` here means the download was started, not that it finished.
				return true;
			} catch (Exception) {
				// With an empty link, the program folder is opened with the file selected, using
				// the save name with "_UA" removed.
				if (Download_link == "") {
					msg = new ExeptionMessageWindows("Виконавчий файл цього застосунку/гри не змінювався. Ви можете запустити оригінальну його версію із щойно відкритої папки");
					OpInExplorer(Save_path + File_save_name.Replace("_UA", ""));
					msg.ShowDialog();
				} else {
					msg = new ExeptionMessageWindows("Схоже виникла помилка під час завантаження. Схоже у вас відсутнє з'єднання.");
					msg.ShowDialog();
					return true;
				}
				return false;
			}
		}
		#endregion MaindDown

		/// <summary>
		/// Встановлює переклад для програми за назвою програми.
		/// </summary>
		/// <param name="restore">Встановлення оригінальних файлів</param>
		/// <param name="browse">Чи взялось з дорожнього оперативного пошуку.</param>
		public static void SByName(bool restore = false, bool browse = false) {
			// A browse path is used once and then cleared, so the next call finds the path by name
			// again.
			progPath = !browse ? GetProgPath.ByName(DataBank.ProgOrGameNameForLoc) : DataBank.BrowsePath;
			DataBank.BrowsePath = "";
			if(DataBank.Programs.Contains(DataBank.ProgOrGameNameForLoc)) {
				// If names repeat, `FindIndex` picks the first match, and that index selects the
				// row of every parallel array.
				int i = Array.FindIndex(DataBank.Programs, delegate (string p) { 
				return p == DataBank.ProgOrGameNameForLoc;
				});
				string locFilesLink = "https://raw.uat-files.example/main/LocFiles";

				string defaultLocFilesLink = "https://raw.uat-files.example/main/DefaultLocFiles";
				// Restore pulls from the default-files base, and translate pulls from the
				// localized-files base. Both append the program's `Links` entry.
				link = restore ? defaultLocFilesLink + DataBank.Links[i] : locFilesLink + DataBank.Links[i];
				// The `XUnity` and `Game_name` arguments get `IsTranslatedValue[i]` and
				// `LastTimeUpdated[i]`. `i` and `restore` go to `RefreshList` after the download.
				SetLangFor(link, progPath + DataBank.Paths[i], DataBank.FileSaveNames[i], DataBank.IsUnzips[i], DataBank.IsTranslatedValue[i], DataBank.LastTimeUpdated[i], i, restore);
			}
			else
				ShowTranslateResut(false);
		}

		private static void ShowTranslateResut(bool ending) {
			var w = (MainWindow) Application.Current.MainWindow;
			// `true` leads to `GoodEndTranslate` and `false` to `ErrorEndTranslate`. Every result
			// path in this class ends here.
			if(ending) w.GoodEndTranslate(); else w.ErrorEndTranslate();
		}
	}
}
