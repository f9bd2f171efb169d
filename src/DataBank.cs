/*
 * Shared static state for the whole app. It holds parallel per-program arrays that are all indexed
 * by one position, the update links and version, the current program selection, and fixed install
 * paths. `SetName` changes the selection and refreshes the main window.
 */
using System.Windows;

namespace UAutoTranslate {
	public static class DataBank {

		public static string All_Txts;
		public static string[] All_Txt_Res;

		//Програми
		public static string[] Programs, Links, Paths;
		//Програми для локалізаціїї
		public static string[] 	FileSaveNames,
								IsUnzipsTxt;
		/// <summary>
		/// `IsTranslatedValue` is read by the list control to show markers, and `SetLang` writes it
		/// before saving it to the registry.
		/// </summary>
		public static bool[] 	IsUnzips,
								IsTranslatedValue;
		public static string[] 	IsXUnityTxt,
								LastTimeUpdated;
		/// <summary>
		/// The program info is refreshed only when the name actually changes. The progress bar is
		/// refreshed on every call, even when the same entry is picked again.
		/// </summary>
		public static void SetName(string Name) {
			if(Name != ProgOrGameNameForLoc) {
				ProgOrGameNameForLoc = Name;
				window.UpdateInformationAboutProg();
			}
			window.UpdateProgressBarInfo();
		}


		//Для оновлення
		public static string UpdateLink = "https://uat-files.example/raw/main/Prod.exe",
							 ForTranslateDataLink = "https://raw.uat-files.example/main/translate.uat",
							 VersioneDataLink = "https://raw.uat-files.example/main/versions.txt";

		public static double version = 0.92;

		public static string MessagesForMessageExeptionWindow = "";
		public static string BrowsePath = "";

		public static string 	ProgOrGameNameForLoc = "Нічого",
											PreviousFailProgOrGameNameForLoc = "їйї";

		public static bool 	ExperementalLoc = false;
		public static bool 	LocalizeAllPanel = false;

		public static uint SpliterResentPosition = 1;

		/// <summary>
		/// This cast runs when the class is first used, so `DataBank` must first be touched after
		/// `Application.Current.MainWindow` holds a `MainWindow`.
		/// </summary>
		private static MainWindow window = (MainWindow) Application.Current.MainWindow;

		#region Static LocalizationProgramsPATH
		/// <summary>Static Defauld PATH. Current PATH = PATH_OF_DOWN_PROGRAM + PATH + PATH_OF_UP_PROGRAM</summary>
		public static string[] StaticPATH = new string[] { "NVIDIA GeForce Experience", "ShadowPlay", "RTX Voice" };

		//Static PATH
		public static readonly string GeForceExperiencePATH = @"C:\Program Files\NVIDIA Corporation\NVIDIA GeForce Experience\www\l10n\",
									  ShadowPlayPATH = @"C:\Program Files\NVIDIA Corporation\NVIDIA GeForce Experience\osc\l10n\",
									  RTXVoicePATH = @"C:\Program Files\NVIDIA Corporation\NVIDIA RTX Voice\";
		#endregion Static LocalizationProgramPaths
	}
}
