/*
 * A settings button with two shapes, an outline and a circle, each with its own shadow. Pressing
 * it colours both from the theme resources, and `LightOff` sets all four back to grey. Hovering
 * only changes the cursor to a hand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace UAutoTranslate {
	/// <summary>
	/// Логика взаимодействия для SettingsControl.xaml
	/// </summary>
	public partial class SettingsControl : UserControl {
#region Color
		public BrushConverter bc = new BrushConverter();
#endregion Color

		public SettingsControl() {
			InitializeComponent();
		}

		#region Buttons
		/// <summary>
		/// This handler is empty, so presses on the grid change nothing. Colouring is done by
		/// `Clickable_MouseDown`.
		/// </summary>
		private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {

		}

		/// <summary>
		/// Both shapes and both shadows are recoloured together, so none of them is left grey after
		/// a press.
		/// </summary>
		private void Clickable_MouseDown(object sender, MouseButtonEventArgs e) {
			Setting.Stroke = (Brush) FindResource("SplitterColorBR");
			HomeDropShadow.Color = (Color) FindResource("SplitterColor");
			SettingCircle.Stroke = (Brush) FindResource("SplitterColorBR");
			HomeDropShadow1.Color = (Color) FindResource("SplitterColor");
		}
		#endregion Buttons

		#region Colors
#region OtherColors
		/// <summary>
		/// All four values are reset so the icon matches its unpressed state. This mirrors
		/// `Clickable_MouseDown` with hard-coded grey.
		/// </summary>
		public void LightOff() {
			Setting.Stroke = (Brush) bc.ConvertFrom("#3F4E4F");
			HomeDropShadow.Color = (Color) ColorConverter.ConvertFromString("#3F4E4F");
			SettingCircle.Stroke = (Brush) bc.ConvertFrom("#3F4E4F");
			HomeDropShadow1.Color = (Color) ColorConverter.ConvertFromString("#3F4E4F");
		}
#endregion OtherColors
		private void Clickable_MouseEnter(object sender, MouseEventArgs e) {
			Cursor = Cursors.Hand;
		}
		#endregion Colors
	}
}
