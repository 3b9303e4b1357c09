using System;
using System.Collections;
using System.Data;

namespace CollecterIII {
	/// <summary>
	/// EmSources' Graph: a line over the years for each pollutant of dsEmis that htSelPol holds;
	/// the same chart as GPolTimeSeries, whose rows are keyed by their first column, pollutant_id.
	/// </summary>
	public class GEmis : GPolTimeSeries {
		public DataSet dsEmis;
		public Hashtable htSelPol;

		public GEmis() {
			this.Text = "Emissions for selected sources";
		}

		protected override void OnLoad(EventArgs e) {
			dsTEmis = dsEmis;
			htCatRowT = htSelPol;
			base.OnLoad(e);
		}
	}
}
