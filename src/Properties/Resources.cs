using System.Drawing;

namespace UAutoTranslate.Properties {
	/// <summary>
	/// Іконки сповіщень у треї, вбудовані в збірку з папки Resources.
	/// Обидві іконки - порожні заглушки замість відсутніх малюнків.
	/// </summary>
	internal static class Resources {
		internal static Icon icons8_ok_1 => new Icon(typeof(Resources).Assembly.GetManifestResourceStream("UAutoTranslate.Resources.icons8_ok_1.ico"));
		internal static Icon icons8_error => new Icon(typeof(Resources).Assembly.GetManifestResourceStream("UAutoTranslate.Resources.icons8_error.ico"));
	}
}
