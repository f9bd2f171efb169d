/*
 * An exit button whose shape and shadow turn red on hover and on press, and go back to grey
 * through `LightOff` when the mouse leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace UAutoTranslate {
	/// <summary>
	/// Логика взаимодействия для ExitControl.xaml
	/// </summary>
	public partial class ExitControl : UserControl {
#region Color
		public BrushConverter bc = new BrushConverter();
#endregion Color
		public ExitControl() {
			InitializeComponent();
		}

#region Buttons
		private void ExitButton_MouseDown(object sender, MouseButtonEventArgs e) {
			// Pressing reuses the hover colouring. Nulls are passed because that handler never
			// reads its arguments.
			ExitButton_MouseEnter(null, null);
		}
#endregion Buttons

#region Colors
		#region OtherColors
		/// <summary>
		/// `LightOff` is public so other code can reset the button. The same grey is used for
		/// stroke, fill and shadow.
		/// </summary>
		public void LightOff() {
			Exit.Stroke = (Brush) bc.ConvertFrom("#3F4E4F");
			Exit.Fill = (Brush) bc.ConvertFrom("#3F4E4F");
			ExitDropShadow.Color = (Color) ColorConverter.ConvertFromString("#3F4E4F");
		}
		#endregion OtherColors

		private void ExitButton_MouseEnter(object sender, MouseEventArgs e) {
			Cursor = Cursors.Hand;
			Exit.Stroke = (Brush) bc.ConvertFrom("#FFBE1D1D");
			Exit.Fill = (Brush) bc.ConvertFrom("#FFBE1D1D");
			ExitDropShadow.Color = (Color) ColorConverter.ConvertFromString("#FFBE1D1D");
		}

		private void ExitButton_MouseLeave(object sender, MouseEventArgs e) {
			LightOff();
		}
#endregion Colors
	}
}
