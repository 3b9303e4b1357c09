using System.Collections;

namespace CollecterIII {
	/// <summary>
	/// Picks the pollutants a report shows (EmSNAP, EmLoc, EmFuelGroups, EmSources):
	/// htSelPollutants maps each pollutant_id picked to "Y", and fl_Poll_OK is true only after OK.
	/// </summary>
	public class SelPollutants : SelList {
		public Hashtable htSelPollutants = new Hashtable();
		public bool fl_Poll_OK = false;

		public SelPollutants() {
			this.Text = "Select Pollutants";
			sel = "SELECT pollutant_id,Pollutant_Abbreviation FROM Pollutants ORDER BY MID(pollutant_id,4,3)";
		}

		protected override void Picked() {
			htSelPollutants = htSel;
			fl_Poll_OK = true;
		}
	}
}
