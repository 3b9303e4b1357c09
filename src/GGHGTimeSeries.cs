using System;
using System.Collections;
using System.Data;

namespace CollecterIII {
	/// <summary>
	/// Chart of the trend of the rows chosen in the F-gas grid or in one of the two GHG total
	/// grids of CRFTimeSeries: the same chart as GPolTimeSeries, drawn from the set the caller
	/// gives.
	/// </summary>
	public class GGHGTimeSeries : GPolTimeSeries {
		// The caller sets only the set of the grid it graphs; the first column of its rows is the
		// key in htSelPolT ("Y" for each row to draw).
		public DataSet dsEmisHPS, dsEmisTot, dsEmisTott;
		public Hashtable htSelPolT;

		public GGHGTimeSeries() {
			this.Text = "GHG time series";
		}

		protected override void OnLoad(EventArgs e) {
			dsTEmis = dsEmisHPS ?? dsEmisTot ?? dsEmisTott;
			htCatRowT = htSelPolT;
			base.OnLoad(e);
		}
	}
}
