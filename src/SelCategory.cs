using System.Collections;

namespace CollecterIII {
	/// <summary>
	/// Picks the NFR categories EmNFR shows: htSelCategory maps each category_id picked to "Y", and
	/// fl_Cat_OK is true only after OK.
	/// </summary>
	public class SelCategory : SelList {
		public Hashtable htSelCategory = new Hashtable();
		public bool fl_Cat_OK = false;

		public SelCategory() {
			this.Text = "Select Category";
			sel = "SELECT category_id,NFR_name FROM SourceCategories WHERE nfr_flag=Yes ORDER BY category_id";
		}

		protected override void Picked() {
			htSelCategory = htSel;
			fl_Cat_OK = true;
		}
	}
}
