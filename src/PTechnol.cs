namespace CollecterIII {
	/// <summary>
	/// Picks the technology for DNewSelectTechnology ("^"); technology_idX is -1 when none is
	/// picked.
	/// </summary>
	public class PTechnol : DPick {
		public PTechnol() {
			this.Text = "Select Technology";
			what = "technology";
			sql = "SELECT a.technology_id,a.technology_code,a.technology_name,b.unit_symbol FROM Technologies a "
				+ "LEFT JOIN Units b ON a.activity_unit=b.unit_id ORDER BY a.technology_code";
			fields = new string[] {"technology_id","technology_code","technology_name","unit_symbol"};
			captions = new string[] {"Id","Code","Technology","Activity unit"};
		}

		public int technology_idX {
			get { return idX == null ? -1 : (int)idX; }
		}
	}
}
