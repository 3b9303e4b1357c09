using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CollecterIII {
	/// <summary>
	/// Picks the pollutant groups, the first two characters of pollutant_id, that EmSources
	/// shows. htSelPollGroups holds every group until OK, so Cancel shows them all.
	/// </summary>
	public partial class PollGroups : Form {
		public Hashtable htSelPollGroups = new Hashtable();
		ArrayList alGroups = new ArrayList();

		public PollGroups() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			DataTable table = new DataTable();
			table.Columns.Add("pollutant_id", typeof(object));
			table.Columns.Add("pollutant_Abbreviation", typeof(object));
			Sources.Fill(table, "SELECT pollutant_id,pollutant_Abbreviation FROM Pollutants ORDER BY pollutant_id");
			// Each group is listed, ticked, with the abbreviations of its pollutants.
			Hashtable htText = new Hashtable();
			foreach(DataRow dr in table.Rows) {
				string group = dr[0].ToString().Substring(0, 2);
				if(htText[group] == null) {
					alGroups.Add(group);
					htText[group] = group + ":";
				}
				htText[group] = htText[group] + " " + dr[1];
			}
			foreach(string group in alGroups) {
				htSelPollGroups[group] = "Y";
				groupList.Items.Add(htText[group], true);
			}
		}

		void OnOK(object sender, EventArgs e) {
			htSelPollGroups = new Hashtable();
			foreach(int i in groupList.CheckedIndices)
				htSelPollGroups[alGroups[i]] = "Y";
			this.Close();
		}

		void OnCancel(object sender, EventArgs e) {
			this.Close();
		}
	}
}
