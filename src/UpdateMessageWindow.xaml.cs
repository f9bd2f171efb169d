/*
 * A message window that shows update text and, when an update exists, lets the user start it on
 * the main window.
 */
using System.Windows;

namespace UAutoTranslate {
	/// <summary>
	/// Логика взаимодействия для UpdateMessageWindow.xaml
	/// </summary>
	public partial class UpdateMessageWindow : Window {
		/// <summary>
		/// The main window is captured when this window is built.
		/// </summary>
		MainWindow win = (MainWindow) Application.Current.MainWindow;

		public UpdateMessageWindow(string message, bool isUpdate) {
			InitializeComponent();
			MainText.Text = message;
			// When no update is available, the accept button is disabled and the window only
			// informs.
			BtnAccept.IsEnabled = isUpdate;
		}

		private void BtnCloses(object sender, RoutedEventArgs e) {
			Close();
		}

		private void StartUpdate(object sender, RoutedEventArgs e) {
			// This window is closed before `GetUpdate` runs on the main window.
			Close();
			win.GetUpdate();
		}
	}
}
