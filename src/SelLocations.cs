using System.Collections;

namespace CollecterIII {
	/// <summary>
	/// Picks the locations EmLoc shows: htSelLocations maps each location_id picked, upper-cased as
	/// EmLoc looks it up, to "Y"; fl_Location_OK is true only after OK.
	/// </summary>
	public class SelLocations : SelList {
		public Hashtable htSelLocations = new Hashtable();
		public bool fl_Location_OK = false;

		public SelLocations() {
			this.Text = "Select Locations";
			sel = "SELECT Location_id,Location_Name FROM Locations ORDER BY Location_id";
		}

		protected override void Picked() {
			foreach(string location_id in htSel.Keys)
				htSelLocations[location_id.ToUpperInvariant()] = "Y";
			fl_Location_OK = true;
		}
	}
}
