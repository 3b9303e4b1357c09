using System.Collections;

namespace CollecterIII {
	/// <summary>
	/// Picks the EmNFR pollutants, those with an NFR unit: htSelNFRPollutants maps each
	/// pollutant_id picked to "Y", and fl_Poll_OK is true only after OK.
	/// </summary>
	public class SelNFRPollutants : SelList {
		public Hashtable htSelNFRPollutants = new Hashtable();
		public bool fl_Poll_OK = false;

		public SelNFRPollutants() {
			this.Text = "Select Pollutants";
			sel = "SELECT pollutant_id,Pollutant_Abbreviation FROM Pollutants WHERE nfr_unit>0 ORDER BY MID(pollutant_id,4,3)";
		}

		protected override void Picked() {
			htSelNFRPollutants = htSel;
			fl_Poll_OK = true;
		}
	}
}
