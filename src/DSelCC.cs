using System.Windows.Forms;

namespace CollecterIII {
	/// <summary>
	/// Picks one country from ISO_countries: country_codeX is its ISO2 code, or "" when the dialog
	/// is cancelled or nothing is picked.
	/// </summary>
	public class DSelCC : SelList {
		public string country_codeX = "";

		public DSelCC() {
			this.Text = "Select Country";
			listSel.SelectionMode = SelectionMode.One;
			sel = "SELECT country_code,country_name FROM ISO_countries ORDER BY country_code";
		}

		protected override void Picked() {
			foreach(string country_code in htSel.Keys)
				country_codeX = country_code;
		}
	}
}
