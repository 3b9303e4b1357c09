using System.Collections;

namespace CollecterIII {
	/// <summary>
	/// Picks the fuel groups EmFuelGroups shows, a group being the first three characters of
	/// fuel_id: htSelGroups maps each group picked to "Y", and fl_Group_OK is true only after OK.
	/// </summary>
	public class SelGroup : SelList {
		public Hashtable htSelGroups = new Hashtable();
		public bool fl_Group_OK = false;

		public SelGroup() {
			this.Text = "Select Groups of Fuels";
			sel = "SELECT MID(fuel_id,1,3) AS group_id,MAX(fuel_abbr) FROM Fuels GROUP BY MID(fuel_id,1,3) ORDER BY MID(fuel_id,1,3)";
		}

		protected override void Picked() {
			htSelGroups = htSel;
			fl_Group_OK = true;
		}
	}
}
