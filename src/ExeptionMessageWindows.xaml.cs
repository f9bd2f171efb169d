/*
 * Shows a message in a borderless-style window: the constructor puts the given text into MainText,
 * the button closes it, and dragging the rectangle moves it.
 */
using System.Windows;
using System.Windows.Input;

namespace UAutoTranslate
{
    /// <summary>
    /// Логика взаимодействия для ExeptionMessageWindows.xaml
    /// </summary>
    public partial class ExeptionMessageWindows : Window
    {
        public ExeptionMessageWindows(string mes)
        {
            InitializeComponent();
            MainText.Text = mes;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void SetMess()
        {

        }

        /// <summary>
        /// DragMove needs the left button held down, which this MouseLeftButtonDown handler
        /// ensures.
        /// </summary>
        private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
