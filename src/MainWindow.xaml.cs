/*
 * Code-behind for the main WPF window of a translation installer. At construction it may relaunch
 * itself elevated. It then downloads a text list and splits it into parallel DataBank arrays,
 * loads the saved settings and theme, and, if enabled, checks for a newer version once the window
 * has rendered. The UI handlers animate a splitter indicator, slide between the main and settings
 * grids, and save each setting through WorkWithRegedit. A translation starts by toggling the
 * buttons off and calling SetLang.SByName. GoodEndTranslate and ErrorEndTranslate toggle them
 * back, so those calls must pair. The shared state is the DataBank static fields, the
 * IsBackPanelBack flag and one tray NotifyIcon.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = System.Windows.Application;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Panel = System.Windows.Controls.Panel;
using System.Windows.Forms;
using UAutoTranslate.Properties;

namespace UAutoTranslate
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One tray icon is reused for every balloon tip. CancelTranslate_Click hides it again
        /// three seconds after a translation ends.
        /// </summary>
        private readonly NotifyIcon nIcon = new NotifyIcon();
        /// <summary>
        /// Chooses which info panel UpdateInformationAboutProg fills next: the _Back set when true,
        /// the front set when false. It flips on every call.
        /// </summary>
        bool IsBackPanelBack = true;

        /// <summary>
        /// Both dialog fields are replaced with a new window each time an error or update result is
        /// shown, just before ShowDialog.
        /// </summary>
        private static ExeptionMessageWindows msg;
        private static UpdateMessageWindow ms;

        /// <summary>
        /// Used only by MainUpdateBody to download the replacement executable.
        /// </summary>
        private readonly WebClient UpdateWebClient = new WebClient();

        /// <summary>
        /// The full path of the running executable. It is used to relaunch elevated and, in the
        /// update command, to delete and restart the file.
        /// </summary>
        private readonly string PATH = Assembly.GetEntryAssembly().Location;
        /// <summary>
        /// Used as the image name for taskkill and as the name that new.exe is renamed to during an
        /// update.
        /// </summary>
        private readonly string NAME = AppDomain.CurrentDomain.FriendlyName;
        /// <summary>
        /// Holds the last formatted path text. It stays "-" until UpdateProgressBarInfo or
        /// UpdateInformationAboutProg runs.
        /// </summary>
        string PathToAnalize = "-";

        /// <summary>
        /// Turns hex strings such as "#202225" into brushes.
        /// </summary>
        BrushConverter bc = new BrushConverter();
        public MainWindow()
        {
            // If the saved auto-admin flag is on and the process is not in the Administrators
            // role, it restarts through the "runas" verb and exits this instance. If the elevation
            // prompt is refused, Process.Start throws Win32Exception. That exception is swallowed,
            // and the window opens unelevated.
            if (WorkWithRegedit.GetIsAutoAdminValue() && !new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                try
                {
                    Process.Start(new ProcessStartInfo(PATH) { Verb = "runas" });
                    Environment.Exit(0);
                }
                catch (Win32Exception) { }
            }
            // Must run before UpdateList, because ProcessingSettingsData writes to named controls
            // created here.
            InitializeComponent();

            // Makes relative paths resolve against the application folder whatever the launch
            // directory. An example is "new.exe" in MainUpdateBody; the hidden cmd process
            // inherits this directory too.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            // Blocks until the list is downloaded. On a network failure it shows an error dialog
            // and ends the process, so later lines never run.
            UpdateList();

            DataContext = new CustomComboBox();

            ThemeChange(WorkWithRegedit.GetThemeValue());

            // The update check waits for ContentRendered so the spinner animates on a visible
            // window. The null arguments are ignored by the handler.
            if (WorkWithRegedit.GetIsAutoUpdateValue())
                ContentRendered += (s, e) => UpdateAnim(null, null);
        }
        /// <summary>
        /// Dims the Home button, moves the splitter to index 2, and slides the main grid up to a
        /// -1200 top margin while the settings grid slides to 0 and fades in.
        /// </summary>
        private void Settinges_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Homee.LightOff();
            Spliter_Show_MoveTo(2);
            Settings_Show_Movement(0.3, -1200, 0.0, 1);
        }

        /// <summary>
        /// The reverse of Settinges_MouseDown: the main grid returns to 0, the settings grid drops
        /// to 600 and fades to 0, and the splitter goes to index 1.
        /// </summary>
        private void Homee_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Settinges.LightOff();
            Spliter_Show_MoveTo(1);
            Settings_Show_Movement(0.3, 0.0, 600, 0);

        }

        private void ExitProgram_MouseEnter(object sender, MouseEventArgs e)
        {
            // Index 0 previews the exit position without changing SpliterResentPosition, so
            // MouseLeave can return to the page that was last selected.
            Spliter_Show_MoveTo(0);
        }
        private void ExitProgram_MouseLeave(object sender, MouseEventArgs e)
        {
            Spliter_Show_MoveTo(DataBank.SpliterResentPosition);
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void ExitProgram_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BtnClose_Click(null, null);
        }

        private void MinimizeProgram_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void ExitProgram2_MouseDown(object sender, RoutedEventArgs e)
        {
            ExitProgram_MouseDown(null, null);
        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button starts DragMove, because DragMove throws unless the left mouse
            // button is pressed.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void IsAutoAdminCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so the value is stored as the text "True" or "False".
            WorkWithRegedit.SetIsAutoAdminValue(IsAutoAdminCheckBox.IsChecked.ToString());
        }

        private void IsAutoUpdateCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            WorkWithRegedit.SetIsAutoUpdateValue(IsAutoUpdateCheckBox.IsChecked.ToString());
        }

        private void EnglishDefaultLang_Checked(object sender, RoutedEventArgs e)
        {
            // The three language strings stored here are the same ones matched in
            // ProcessingSettingsData.
            WorkWithRegedit.SetDefaultLangValue("English");
        }

        private void TrashDefaultLang_Checked(object sender, RoutedEventArgs e)
        {
            WorkWithRegedit.SetDefaultLangValue("Trash");
        }

        private void PolandDefaultLang_Checked(object sender, RoutedEventArgs e)
        {
            WorkWithRegedit.SetDefaultLangValue("Poland");
        }

        private void IsDefaultWindowBorder_Checked(object sender, RoutedEventArgs e)
        {
            WorkWithRegedit.SetIsDefaultWindowBorderValue(IsDefaultWindowBorder.IsChecked.ToString());
        }
        /// <summary>
        /// Maps a page index to a splitter colour key and a target height: 0 gives the exit colour
        /// at 65, 1 gives 410, and 2 gives 330. Only 1 and 2 are remembered. Any other value does
        /// nothing.
        /// </summary>
        public void Spliter_Show_MoveTo(uint index_of_selection)
        {
            switch (index_of_selection)
            {
                case 0:
                    Spliter_Show_Movement("SplitterExitColor", 0.2, 65);
                    break;
                case 1:
                    Spliter_Show_Movement("SplitterColor", 0.2, 410);
                    DataBank.SpliterResentPosition = 1;
                    break;
                case 2:
                    Spliter_Show_Movement("SplitterColor", 0.2, 330);
                    DataBank.SpliterResentPosition = 2;
                    break;
            }
        }
        public void Spliter_Show_Movement(string endColorStr, double duration, double destination)
        {
            // The cast requires the splitter's current Fill to be a SolidColorBrush. Its colour is
            // the start point, so the colour change is continuous.
            Color startColor = ((SolidColorBrush)Spliter_show.Fill).Color;
            Color endColor = (Color)FindResource(endColorStr);
            var colorChangeAnimation = new ColorAnimation(startColor, endColor, new Duration(TimeSpan.FromSeconds(duration)));
            // A new brush replaces the fill, and the colour animation runs on it.
            SolidColorBrush SplitterBrush = new SolidColorBrush();
            Spliter_show.Fill = SplitterBrush;
            SplitterBrush.BeginAnimation(SolidColorBrush.ColorProperty, colorChangeAnimation);
            // The drop shadow jumps straight to the end colour without animation.
            SpliterShowDropShadow.Color = endColor;
            // From is the current height, so an interrupted move continues smoothly. For example,
            // a switch to 330 while still heading to 410 starts from wherever the height is at
            // that moment.
            var SizeChangeAnimation = new DoubleAnimation()
            {
                From = SlpiterLayoutMovement.Height,
                To = destination,
                Duration = TimeSpan.FromSeconds(duration)
            };
            SlpiterLayoutMovement.BeginAnimation(HeightProperty, SizeChangeAnimation);
        }

        /// <summary>
        /// destination is MainLocGrid's new top margin and destinationend is SettingsGrid's; the
        /// left, right and bottom margins are kept. Both grids and the opacity start at the same
        /// moment.
        /// </summary>
        public void Settings_Show_Movement(double duration, double destination, double destinationend, int toopacity)
        {
            Thickness start = MainLocGrid.Margin;
            var MainLocGridMarginAnimation = new ThicknessAnimation()
            {
                From = start,
                To = new Thickness(start.Left, destination, start.Right, start.Bottom),
                Duration = TimeSpan.FromSeconds(duration)
            };
            MainLocGrid.BeginAnimation(MarginProperty, MainLocGridMarginAnimation);
            Thickness start2 = SettingsGrid.Margin;
            var SettingsGridMarginAnimation = new ThicknessAnimation()
            {
                From = start2,
                To = new Thickness(start2.Left, destinationend, start2.Right, start2.Bottom),
                Duration = TimeSpan.FromSeconds(duration)
            };
            SettingsGrid.BeginAnimation(MarginProperty, SettingsGridMarginAnimation);
            // There is no From, so the fade starts from the current opacity. It also runs for a
            // fixed 0.2 seconds, not for the duration argument.
            var OpacityAnimation = new DoubleAnimation()
            {
                To = toopacity,
                Duration = TimeSpan.FromSeconds(0.2),
                FillBehavior = FillBehavior.Stop,
            };
            // FillBehavior.Stop releases the property when the animation ends, and this handler
            // then sets the local value to the target. Later code therefore sees a plain Opacity
            // value, not a held animation.
            OpacityAnimation.Completed += (s, a) => SettingsGrid.Opacity = toopacity;
            SettingsGrid.BeginAnimation(OpacityProperty, OpacityAnimation);
        }

        /// <summary>
        /// Unlike Settings_Show_Movement, this fade keeps the default fill behaviour. The animated
        /// value goes on overriding any local Opacity set afterwards.
        /// </summary>
        public void SettingsOpacityAnim(int toopacity)
        {
            var OpacityAnimation = new DoubleAnimation()
            {
                To = toopacity,
                Duration = TimeSpan.FromSeconds(0.2)
            };
            SettingsGrid.BeginAnimation(OpacityProperty, OpacityAnimation);
        }

        /// <summary>
        /// The circle's diameter is 449 divided by sizeDivisor. A divisor of 1 opens it to 449, and
        /// 449 shrinks it to 1, which hides it.
        /// </summary>
        public void PathErorGridOpen(double sizeDivisor)
        {
            ErrorAutoPathText();
            // Must follow ErrorAutoPathText. The name just written into the failure text becomes
            // the one that the next replacement searches for.
            DataBank.PreviousFailProgOrGameNameForLoc = DataBank.ProgOrGameNameForLoc;
            var HighSizeChangeAnimation = new DoubleAnimation()
            {
                From = ErrorCircle.Height,
                To = 449 / sizeDivisor,
                Duration = TimeSpan.FromSeconds(0.3)
            };
            ErrorCircle.BeginAnimation(HeightProperty, HighSizeChangeAnimation);
            ErrorCircle.BeginAnimation(WidthProperty, HighSizeChangeAnimation);
        }

        /// <summary>
        /// Runs a card-flip effect. Both images share a transform that tilts 0 to 40 degrees over
        /// 0.3 seconds. After 300 ms, Image's z-order is swapped and a new transform tilts both
        /// back to 0 over 0.2 seconds. Because the method is async void, callers return before the
        /// flip finishes.
        /// </summary>
        public async void AppInfoUpdate_BackPanel()
        {
            RotateTransform rotateTransform_back = new RotateTransform();
            DoubleAnimation AppInfoUpdate_back = new DoubleAnimation()
            {
                From = 0,
                To = 40,
                Duration = TimeSpan.FromSeconds(0.3),
            };

            Image_Back.RenderTransform = rotateTransform_back;
            Image.RenderTransform = rotateTransform_back;

            rotateTransform_back.BeginAnimation(RotateTransform.AngleProperty, AppInfoUpdate_back);
            await Task.Delay(300);
            // Negating the z-index toggles it, for example 1 to -1 and back, which swaps Image
            // relative to Image_Back. An index of 0 would never change.
            Panel.SetZIndex(Image, Panel.GetZIndex(Image) * -1);
            RotateTransform rotateTransform = new RotateTransform();
            DoubleAnimation AppInfoUpdate = new DoubleAnimation()
            {
                From = 40,
                To = 0,
                Duration = TimeSpan.FromSeconds(0.2),
            };

            Image_Back.RenderTransform = rotateTransform;
            Image.RenderTransform = rotateTransform;

            rotateTransform.BeginAnimation(RotateTransform.AngleProperty, AppInfoUpdate);
        }

        /// <summary>
        /// Spins the grid through three full turns (1080 degrees) in 2 seconds. The 0.5, 0.5 origin
        /// keeps the rotation centred on the grid itself.
        /// </summary>
        public void UpdateAnim()
        {
            RotateTransform rotateTransform = new RotateTransform();
            DoubleAnimation RotateAnimation = new DoubleAnimation()
            {
                From = 0,
                To = 1080,
                Duration = TimeSpan.FromSeconds(2),
            };
            CheckUpdateAnimGrid.RenderTransformOrigin = new Point(0.5, 0.5);
            CheckUpdateAnimGrid.RenderTransform = rotateTransform;
            rotateTransform.BeginAnimation(RotateTransform.AngleProperty, RotateAnimation);
        }

        private void Disable_Enable_AllButtons()
        {
            // Every button takes the inverted state of Settinges, so each call flips the whole
            // set. One call disables the buttons and the next call restores them.
            ExitProgram2.IsEnabled = Settinges.IsEnabled = !Settinges.IsEnabled;
            ExitProgram.IsEnabled = StartLocalizationBtn.IsEnabled = StartBackLocalizationBtn.IsEnabled = Settinges.IsEnabled;
        }

        /// <summary>
        /// The icon is set and made visible before ShowBalloonTip, since a hidden tray icon shows
        /// no tip. time is in milliseconds.
        /// </summary>
        private void SendBallonTip(int time, string title, string message, ToolTipIcon toolTip, System.Drawing.Icon icon)
        {
            nIcon.Icon = icon;
            nIcon.BalloonTipText = message;
            nIcon.BalloonTipTitle = title;
            nIcon.BalloonTipIcon = toolTip;
            nIcon.Visible = true;
            nIcon.ShowBalloonTip(time);
        }

        private void StartTranslate(bool GoBack = false, bool CustomePath = false)
        {
            // Disables the buttons before the work starts. The second toggle comes from
            // GoodEndTranslate or ErrorEndTranslate.
            Disable_Enable_AllButtons();
            SetLang.SByName(GoBack, CustomePath);
        }
        public void GoodEndTranslate()
        {
            // Success path: it shows a 3-second tip, clears the chosen path, re-enables the
            // buttons, marks the progress ellipse as complete and refreshes the program list.
            SendBallonTip(3000, "Успіх", "Переклад виконано успішно", ToolTipIcon.None, Properties.Resources.icons8_ok_1);
            BrPath.Text = "";
            Disable_Enable_AllButtons();
            EllipseEndProgBar.Fill = (Brush)FindResource("ProgressBarColor");
            OurComboBoxProgram.UpdateList();
            // Reused to hide the tray icon and reset the progress visuals after a delay.
            CancelTranslate_Click(null, null);
        }
        public void ErrorEndTranslate()
        {
            // Failure path: the same reset as GoodEndTranslate, but with a 5-second error tip and
            // no list refresh.
            SendBallonTip(5000, "Сталася помилка", "Спробуйте запустити застосунок від адміністратора", ToolTipIcon.Error, Properties.Resources.icons8_error);
            BrPath.Text = "";
            Disable_Enable_AllButtons();
            EllipseEndProgBar.Fill = (Brush)FindResource("ProgressBarColor");
            CancelTranslate_Click(null, null);
        }

        private void AcceptStartTranslate_Click(object sender, RoutedEventArgs e)
        {
            // A custom path is used when the selected name is in StaticPATH or a folder has been
            // browsed. An empty BrowsePath means no folder was picked. The other path is used
            // otherwise.
            if (DataBank.StaticPATH.Contains(DataBank.ProgOrGameNameForLoc) || DataBank.BrowsePath != "") StartTranslate(false, true);
            else StartTranslate(false, false);
        }
        private void GoBackAcceptStartTranslate_Click(object sender, RoutedEventArgs e)
        {
            // Same decision as AcceptStartTranslate_Click, with GoBack set to true.
            if (DataBank.StaticPATH.Contains(DataBank.ProgOrGameNameForLoc) || DataBank.BrowsePath != "") StartTranslate(true, true);
            else StartTranslate(true, false);
        }

        /// <summary>
        /// Re-applies the current name at once, then waits 3 seconds so the balloon and the
        /// finished progress stay visible. It then hides the icon, restores the ellipse colour and
        /// zeroes the progress bar. As async void, it returns to the caller right after the delay
        /// starts.
        /// </summary>
        private async void CancelTranslate_Click(object sender, RoutedEventArgs e)
        {
            DataBank.SetName(DataBank.ProgOrGameNameForLoc);
            await Task.Delay(3000);
            nIcon.Visible = false;
            EllipseEndProgBar.Fill = (Brush)bc.ConvertFrom("#202225");
            ProgrBarForDownload1.Value = 0;
        }

        private void BrowseBtn_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = false,
                Description = "Виберіть тільки корінь папки об'єкта для перекладу",
                SelectedPath = @"C:\"
            };
            // Cancelling the dialog leaves every field and control unchanged.
            DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DataBank.BrowsePath = dialog.SelectedPath;
                BrPath.Text = "Обране місце: " + dialog.SelectedPath;
                // A divisor of 449 collapses the error circle, since a chosen folder replaces the
                // failed automatic lookup.
                PathErorGridOpen(449);
                BrPath.Visibility = Visibility.Visible;
                StartLocalizationBtn.IsEnabled = true;
                StartBackLocalizationBtn.IsEnabled = true;
            }
        }
        /// <summary>
        /// Runs the line through a hidden "cmd /c" and returns at once, without waiting or reading
        /// the exit code.
        /// </summary>
        private void Cmd(string line)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = "cmd",
                Arguments = "/c " + line,
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }
        public void GetUpdate() => MainUpdateBody();
        /// <summary>
        /// Downloads the new build as new.exe into the application folder. It then chains, with
        /// &amp;&amp;, a kill of this process by image name, a one-second pause, deletion of the
        /// old file, the rename and a restart. Each step runs only if the previous one succeeded.
        /// </summary>
        private async void MainUpdateBody()
        {
            await UpdateWebClient.DownloadFileTaskAsync(new Uri(DataBank.UpdateLink), "new.exe");
            Cmd("taskkill /f /im \"" + NAME + "\" && timeout /t 1 && del \"" + PATH + "\" && ren new.exe \"" + NAME + "\" && \"" + PATH + "\"");
        }
        private async void UpdateAnim(object sender, RoutedEventArgs e)
        {
            // Starts the spinner before the request, so it turns while the version is fetched.
            UpdateAnim();
            try
            {
                // Enables TLS 1.0, 1.1 and 1.2 for every later connection in the process, not just
                // this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                using (HttpClient httpClient = new HttpClient())
                {
                    // Reading .Result inside Task.Run wraps request failures in
                    // AggregateException, which is the only type the catch below handles.
                    string newVersionText = await Task.Run(() => httpClient.GetStringAsync(DataBank.VersioneDataLink).Result);
                    // Keeps only the first four characters and parses them with a dot decimal
                    // separator. For example, "1.25\r\n" becomes "1.25", which becomes 1.25.
                    double newVersion = Convert.ToDouble(newVersionText.Remove(4), CultureInfo.InvariantCulture);
                    string msgDialog = $"Поточна версія:  {DataBank.version}\nАктуальна версія:   {newVersion}";
                    // The second argument tells the dialog whether the remote version is greater
                    // than the running one.
                    ms = new UpdateMessageWindow(msgDialog, newVersion > DataBank.version);
                }
                ms.ShowDialog();
            }
            catch (AggregateException OEx)
            {
                string errString = "";
                // Concatenating the inner exception uses its ToString, which contains the message
                // text that the checks below match against.
                errString += OEx.InnerException;
                if (errString.Contains("Unable to connect to the remote server"))
                    msg = new ExeptionMessageWindows("Виникла проблема зі з'єднанням №2: Немає доступу до віддаленого сервера.");
                else if (errString.Contains("An error occurred while sending the request"))
                    msg = new ExeptionMessageWindows("Виникла проблема зі з'єднанням №1: Схоже ви немаєте доступу до інтернету.");
                else msg = new ExeptionMessageWindows($"Виникла непередбачувана помилка. Зв'яжіться з розробником.\n {OEx.InnerException}");
                msg.ShowDialog();
                // Any connection failure during the update check ends the application after the
                // dialog closes.
                Environment.Exit(0);
            }
        }

        // Отримання даних та їх оброблення

        private void UpdateList()
        {
            try
            {
                // The same process-wide TLS setting as in UpdateAnim, applied before the first
                // download.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                using (HttpClient httpClient = new HttpClient())
                {

                    // .Result blocks the UI thread until the list arrives, and any failure is
                    // wrapped in AggregateException.
                    DataBank.All_Txts = httpClient.GetStringAsync(DataBank.ForTranslateDataLink).Result;
                }
            }
            catch (AggregateException OEx)
            {
                string errString = "";
                errString += OEx.InnerException;
                if (errString.Contains("Unable to connect to the remote server"))
                    msg = new ExeptionMessageWindows("Виникла проблема зі з'єднанням №2: Немає доступу до віддаленого сервера.");
                else if (errString.Contains("An error occurred while sending the request"))
                    msg = new ExeptionMessageWindows("Виникла проблема зі з'єднанням №1: Схоже ви немаєте доступу до інтернету.");
                else msg = new ExeptionMessageWindows($"Виникла непередбачувана помилка. Зв'яжіться з розробником.\n {OEx.InnerException}");
                msg.ShowDialog();
                Environment.Exit(0);
            }
            // Reached only after a successful download, because the catch block exits the process.
            ProcessingListData();
            ProcessingSettingsData();
        }
        /// <summary>
        /// Splits the list into ';' sections, then splits each section on ','. Section 0 holds
        /// names, 1 links, 2 paths, 3 save names, 4 booleans and 6 last-update texts; section 5 is
        /// not read here. Entries line up by index across all arrays. For example, "A,B;l1,l2;…"
        /// gives Programs ["A","B"] and Links ["l1","l2"].
        /// </summary>
        private void ProcessingListData()
        {
            DataBank.All_Txt_Res = DataBank.All_Txts.Split(';');
            DataBank.Programs = DataBank.All_Txt_Res[0].Split(',');
            DataBank.Links = DataBank.All_Txt_Res[1].Split(',');
            DataBank.Paths = DataBank.All_Txt_Res[2].Split(',');
            DataBank.FileSaveNames = DataBank.All_Txt_Res[3].Split(',');
            // bool.Parse accepts "True" or "False" in any case.
            DataBank.IsUnzips = Array.ConvertAll(DataBank.All_Txt_Res[4].Split(','), bool.Parse);
            string translated = WorkWithRegedit.GetTranslatedValue();
            // A missing registry value gives an empty array. The stored text has ';' removed, then
            // it is split on ',' and parsed.
            bool[] storedTranslated = translated == null ? new bool[0] : Array.ConvertAll(translated.Replace(";", "").Split(','), bool.Parse);
            // A stored flag count that differs from the program count is resized to match. The
            // overlapping flags are copied and any new ones are false. For example, 3 stored flags
            // and 5 programs keep the first 3 and add 2 false values; 5 stored flags and 3
            // programs keep the first 3.
            if (storedTranslated.Length != DataBank.Programs.Length)
            {
                DataBank.IsTranslatedValue = new bool[DataBank.Programs.Length];
                for (int i = 0; i < Math.Min(storedTranslated.Length, DataBank.Programs.Length); i++)
                {
                    DataBank.IsTranslatedValue[i] = storedTranslated[i];
                }
            }
            else DataBank.IsTranslatedValue = storedTranslated;
            DataBank.LastTimeUpdated = DataBank.All_Txt_Res[6].Split(',');
        }
        private void ProcessingSettingsData()
        {
            IsAutoAdminCheckBox.IsChecked = WorkWithRegedit.GetIsAutoAdminValue();
            IsAutoUpdateCheckBox.IsChecked = WorkWithRegedit.GetIsAutoUpdateValue();
            IsDefaultWindowBorder.IsChecked = WorkWithRegedit.GetIsDefaultWindowBorderValue();
            // IsChecked != false treats a null state the same as checked. With the default border
            // on, the progress bar gets the dark background, the ellipse and its buttons show, and
            // the custom ExitProgram hides. Off gives the reverse.
            ProgrBarForDownload1.Background = IsDefaultWindowBorder.IsChecked != false ? (Brush)bc.ConvertFrom("#202225") : new SolidColorBrush(Colors.Transparent);
            DefaultBorderEllipse.Visibility = IsDefaultWindowBorder.IsChecked != false ? Visibility.Visible : Visibility.Hidden;
            DefaultBorderButtons.Visibility = DefaultBorderEllipse.Visibility;
            ExitProgram.Visibility = IsDefaultWindowBorder.IsChecked == false ? Visibility.Visible : Visibility.Hidden;
            switch (WorkWithRegedit.GetDefaultLangValue())
            {
                case "English":
                    EnglishDefaultLang.IsChecked = true;
                    break;
                case "Trash":
                    TrashDefaultLang.IsChecked = true;
                    break;
                case "Poland":
                    PolandDefaultLang.IsChecked = true;
                    break;
                // An unknown or missing language value falls back to English, matching the first
                // case.
                default:
                    EnglishDefaultLang.IsChecked = true;
                    break;
            }
        }

        public void UpdateProgressBarInfo()
        {
            // An empty path shows the error text. A path of 41 characters or fewer is prefixed
            // with two spaces. A longer one is cut to 41 characters and "..." is added, so a
            // 60-character path shows its first 41 characters followed by "...".
            string path = GetProgPath.ByName(DataBank.ProgOrGameNameForLoc);
            PathToAnalize = path == "" ? "  Помилка..." : path.Length <= 41 ? "  " + path : "  " + path.Remove(41) + "...";
            // The error circle opens only when no path was found and the name has no fixed entry
            // in StaticPATH. Otherwise the circle collapses and both start buttons are enabled.
            if (PathToAnalize == "  Помилка..." && !DataBank.StaticPATH.Contains(DataBank.ProgOrGameNameForLoc))
            {
                PathErorGridOpen(1);
                StartLocalizationBtn.IsEnabled = StartBackLocalizationBtn.IsEnabled = false;
            }
            else
            {
                PathErorGridOpen(449);
                StartLocalizationBtn.IsEnabled = StartBackLocalizationBtn.IsEnabled = true;
            }
        }
        public void UpdateInformationAboutProg()
        {
            // The index locates the selected program in the parallel arrays built by
            // ProcessingListData.
            int index = Array.FindIndex(DataBank.Programs, w => w == DataBank.ProgOrGameNameForLoc);
            string path = GetProgPath.ByName(DataBank.ProgOrGameNameForLoc);
            PathToAnalize = path == "" ? "  Помилка..." : path.Length <= 41 ? "  " + path : "  " + path.Remove(41) + "...";
            // Fills whichever panel the flag points to and flips the flag. AppInfoUpdate_BackPanel
            // then swaps the z-order, so each call shows a freshly filled panel.
            if (IsBackPanelBack)
            {
                InfoNameProg_Back.Text = "  " + DataBank.ProgOrGameNameForLoc;
                InfoPathProg_Back.Text = "  " + PathToAnalize;
                InfoZipNameProg_Back.Text = "  " + DataBank.ProgOrGameNameForLoc;
                InfoIsUnZipProg_Back.Text = "  " + (DataBank.IsUnzips[index] ? "Zip-архів" : "Не архів");
                InfoZipNameProg_Back.Text = "  " + DataBank.FileSaveNames[index];
                InfoLastUpdate_Back.Text = "  " + DataBank.LastTimeUpdated[index];
                IsBackPanelBack = false;
            }
            else
            {
                InfoNameProg.Text = "  " + DataBank.ProgOrGameNameForLoc;
                InfoPathProg.Text = "  " + PathToAnalize;
                InfoZipNameProg.Text = "  " + DataBank.ProgOrGameNameForLoc;
                InfoIsUnZipProg.Text = "  " + (DataBank.IsUnzips[index] ? "Zip-архів" : "Не архів");
                InfoZipNameProg.Text = "  " + DataBank.FileSaveNames[index];
                InfoLastUpdate.Text = "  " + DataBank.LastTimeUpdated[index];
                IsBackPanelBack = true;
            }
            AppInfoUpdate_BackPanel();
        }
        public void ErrorAutoPathText()
        {
            // Swaps the previously failed name for the current one in both failure texts. This
            // works because PathErorGridOpen records the current name as the previous one right
            // after each call.
            TextBlock_Fail_1.Text = TextBlock_Fail_1.Text.Replace(DataBank.PreviousFailProgOrGameNameForLoc, DataBank.ProgOrGameNameForLoc);
            TextBlock_Fail_2.Text = TextBlock_Fail_2.Text.Replace(DataBank.PreviousFailProgOrGameNameForLoc, DataBank.ProgOrGameNameForLoc);
        }

        // Теми

        private void ThemeChange(string themeName)
        {
            // Each known theme name maps to its XAML file, is saved back to the registry, and
            // checks its radio button. An unknown name falls back to DarkPink and saves that
            // value.
            Uri uriToResourceDictionary;
            switch (themeName)
            {
                case "DarkPink":
                    uriToResourceDictionary = new Uri("Resources/DarkPinkTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("DarkPink");
                    DarkPinkRadioButton.IsChecked = true;
                    break;
                case "LightOrange":
                    uriToResourceDictionary = new Uri("Resources/LightTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("LightOrange");
                    LightOrangeRadioButton.IsChecked = true;
                    break;
                case "DarkGray":
                    uriToResourceDictionary = new Uri("Resources/DarkGrayTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("DarkGray");
                    DarkGrayRadioButton.IsChecked = true;
                    break;
                case "DarkViolet":
                    uriToResourceDictionary = new Uri("Resources/DarkVioletTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("DarkViolet");
                    DarkVioletRadioButton.IsChecked = true;
                    break;
                case "DarkRed":
                    uriToResourceDictionary = new Uri("Resources/DarkRedTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("DarkRed");
                    DarkRedRadioButton.IsChecked = true;
                    break;
                case "LightBlue":
                    uriToResourceDictionary = new Uri("Resources/LightBlueTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("LightBlue");
                    LightBlueRadioButton.IsChecked = true;
                    break;
                default:
                    uriToResourceDictionary = new Uri("Resources/DarkPinkTheme.xaml", UriKind.Relative);
                    WorkWithRegedit.SetThemeValue("DarkPink");
                    DarkPinkRadioButton.IsChecked = true;
                    break;
            }
            // The loaded dictionary is merged into the application resources after Clear.
            // FindResource calls here, such as the colour keys in Spliter_Show_Movement and the
            // brushes in the translate end methods, then read the new theme.
            var ThemeResourcesDictionary = Application.LoadComponent(uriToResourceDictionary) as ResourceDictionary;
            Application.Current.Resources.Clear();
            Application.Current.Resources.MergedDictionaries.Add(ThemeResourcesDictionary);


        }
        /// <summary>
        /// One handler per theme radio button, each passing the name that ThemeChange's switch
        /// expects.
        /// </summary>
        private void LightOrangeRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("LightOrange");
        private void DarkPinkRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("DarkPink");
        private void DarkGrayRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("DarkGray");
        private void DarkVioletRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("DarkViolet");
        private void DarkRedRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("DarkRed");
        private void LightBlueRadioButton_Checked(object sender, RoutedEventArgs e) => ThemeChange("LightBlue");
    }
}
