using System.Windows;

namespace UAutoTranslate {
	/// <summary>
	/// Main support class.
	/// </summary>
	public partial class App : Application {

	}
}
