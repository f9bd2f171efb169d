/*
 * A home button control that takes theme colours when pressed and goes back to grey through
 * `LightOff`.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace UAutoTranslate {
	/// <summary>
	/// Логика взаимодействия для HomeControl.xaml
	/// </summary>
	public partial class HomeControl : UserControl {
		public BrushConverter bc = new BrushConverter();

		public HomeControl() {
			InitializeComponent();
		}

		private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {
			// `FindResource` throws if these resource keys are not defined in the reachable
			// resources.
			Home.Stroke =(Brush) FindResource("ProgressBarColor");
			HomeDropShadow.Color = (Color) FindResource("SplitterColor");
		}

		#region OtherColors
		/// <summary>
		/// Unlike the press colouring, the grey is hard-coded and does not come from the theme
		/// resources.
		/// </summary>
		public void LightOff() {
			Home.Stroke = (Brush) bc.ConvertFrom("#3F4E4F");
			HomeDropShadow.Color = (Color) ColorConverter.ConvertFromString("#3F4E4F");
		}
		#endregion OtherColors
		private void Grid_MouseEnter(object sender, MouseEventArgs e) {
			Cursor = Cursors.Hand;
		}
	}
}
