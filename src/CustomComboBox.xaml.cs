/*
 * Shows the program list as bindable `Item` entries built from DataBank's per-program arrays,
 * which are read by the same index. The arrays may not be loaded yet when the control is created,
 * so filling them is polled asynchronously. Each entry gets its name from `Programs`, its update
 * text from `LastTimeUpdated`, and its marker visibility from `IsTranslatedValue`. Picking an
 * entry runs its `RelayCommand`, which passes the name to `DataBank.SetName`. `UpdateList` clears
 * and rebuilds the list from the same arrays.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace UAutoTranslate {
	/// <summary>
	/// Логика взаимодействия для CustomComboBox.xaml
	/// </summary>
	public partial class CustomComboBox : UserControl {
		public CustomComboBox() {
			InitializeComponent();

			// This is an async void call. If `Programs` is still null, the constructor returns at
			// the first await and the entries show up later.
			StartAddingElements();

			// `Items` is bound through this `DataContext`, and adding to the
			// `ObservableCollection` updates the view as entries arrive.
			MyScrollViewer.DataContext = this;
		}

		/// <summary>
		/// Асинхронно очікує загрузку файлів,
		/// що встановлюються в <see cref="DataBank.Programs"/>
		/// </summary>
		public async void StartAddingElements() {
			bool end = false;
			// The loop ends only once `Programs` is non-null. Each miss waits 100 ms and tries
			// again.
			while(!end) {
				if(DataBank.Programs != null) {
					for(int i = 0; i < DataBank.Programs.Length; i++) {
						AddElementInList(DataBank.Programs[i], i);
					}
					end = true;
				} else {
					await Task.Delay(100);
				}
			}
		}

		public ObservableCollection<Item> Items { get; set; } = new ObservableCollection<Item>();

#region MainMetods
		/// <summary>
		/// Index `i` reads `LastTimeUpdated` directly, so that array must be at least as long as
		/// `Programs`.
		/// </summary>
		private void AddElementInList(string content, int i) {
			Items.Add(new Item() {
				Name = content,
				Description = "Оновлено: " + DataBank.LastTimeUpdated[i],
				NewContent = BoolToVisibility(i)
			});
		}

		public void UpdateList() {
			// Clearing first stops the rebuild from appending a second copy of every entry.
			Items.Clear();
			StartAddingElements();
		}
		/// <summary>
		/// The length check makes a missing flag mean "not translated". With 3 programs and 2
		/// flags, index 2 gives `Collapsed` instead of throwing.
		/// </summary>
		private Visibility BoolToVisibility(int i) {
			return i < DataBank.IsTranslatedValue.Length && DataBank.IsTranslatedValue[i] ?
				Visibility.Visible :
				Visibility.Collapsed;
		}
#endregion MainMetods

#region Events
		private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
		}
		private void ListProg_ScrollChanged(object sender, ScrollChangedEventArgs e) {
		}

		private void borderr_MouseDown(object sender, MouseButtonEventArgs e) {
		}
#endregion Events
		public string GetProgName() => borderr.Tag.ToString();
	}
	public class Item {
		public string Name { get; set; }
		public string Description { get; set; }
		public Visibility NewContent { get; set; }

		public ICommand ChooseThisElement { get; set; }

		public Item() {
			// The command ignores its parameter and reads `Name` when it runs, not when it is
			// created.
			ChooseThisElement = new RelayCommand(o => {
				DataBank.SetName(Name);
			});
		}
	}

	public class RelayCommand : ICommand {
		private Action<object> execute;
		private Func<object, bool> canExecute;
		/// <summary>
		/// Forwarding to `CommandManager.RequerySuggested` lets WPF re-check `CanExecute` on its
		/// own triggers, with no manual raising.
		/// </summary>
		public event EventHandler CanExecuteChanged {
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}
		public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null) {
			this.execute = execute;
			this.canExecute = canExecute;
		}
		public bool CanExecute(object parameter) {
			// With no predicate given, the command can always run.
			return canExecute == null || canExecute(parameter);
		}
		public void Execute(object parameter) {
			execute(parameter);
		}
	}
}
