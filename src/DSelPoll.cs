namespace CollecterIII {
	/// <summary>
	/// Picks the pollutant for DNewEmFact ("^"); pollutant_idX is "" when none is picked.
	/// </summary>
	public class DSelPoll : DPick {
		public DSelPoll() {
			this.Text = "Select Pollutant";
			what = "pollutant";
			sql = "SELECT pollutant_id,pollutant_Abbreviation,pollutant_Name FROM Pollutants ORDER BY pollutant_id";
			fields = new string[] {"pollutant_id","pollutant_Abbreviation","pollutant_Name"};
			captions = new string[] {"Pol. ID","Abbreviation","Name"};
		}

		public string pollutant_idX {
			get { return idX == null ? "" : idX.ToString(); }
		}
	}
}
