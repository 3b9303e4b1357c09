// Stand-in for the Infragistics chart control (Infragistics.Win.UltraWinChart), which no registry
// serves: a plain line chart of a DataTable, one line per row over its numeric columns, with
// axes, the column names as labels under the x axis and a legend of each row's text columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinChart
{
    /// <summary>
    /// This stub always draws a line chart, one line per row, whereas Infragistics' UltraChart
    /// draws whichever chart type it is set to.
    /// </summary>
    public class UltraChart : Control
    {
        static readonly Color[] colors = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta, Color.Olive, Color.Black };
        DataTable data;

        public UltraChart()
        {
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>The DataTable to draw.</summary>
        public object DataSource
        {
            get { return data; }
            // Any source other than a DataTable draws nothing in this stub, while Infragistics'
            // UltraChart also binds other sources, such as a DataView or an array.
            set { data = value as DataTable; Invalidate(); }
        }

        static bool IsNumeric(Type type)
        {
            return type == typeof(double) || type == typeof(float) || type == typeof(decimal) || type == typeof(int) || type == typeof(long) || type == typeof(short);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (data == null)
                return;
            Graphics g = e.Graphics;
            List<DataColumn> xs = new List<DataColumn>();
            List<DataColumn> labels = new List<DataColumn>();
            foreach (DataColumn c in data.Columns)
                (IsNumeric(c.DataType) ? xs : labels).Add(c);

            double max = 0, min = 0;
            foreach (DataRow row in data.Rows)
                foreach (DataColumn c in xs)
                    if (row[c] != DBNull.Value)
                    {
                        double v = Convert.ToDouble(row[c]);
                        max = Math.Max(max, v);
                        min = Math.Min(min, v);
                    }
            if (max == min)
                max = min + 1;

            int legendHeight = (Font.Height + 2) * data.Rows.Count;
            Rectangle plot = new Rectangle(70, 20, Math.Max(10, Width - 90), Math.Max(10, Height - 60 - legendHeight));
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            for (int i = 0; i <= 4; i++)
            {
                double v = min + (max - min) * i / 4;
                float y = plot.Bottom - plot.Height * i / 4f;
                g.DrawLine(Pens.LightGray, plot.Left, y, plot.Right, y);
                g.DrawString(v.ToString("G4", CultureInfo.CurrentCulture), Font, Brushes.Black, 2, y - Font.Height / 2);
            }
            float step = xs.Count > 1 ? plot.Width / (float)(xs.Count - 1) : 0;
            for (int i = 0; i < xs.Count; i++)
                g.DrawString(xs[i].ColumnName, Font, Brushes.Black, plot.Left + step * i - 10, plot.Bottom + 4);

            int n = 0;
            foreach (DataRow row in data.Rows)
            {
                using (Pen pen = new Pen(colors[n % colors.Length], 2))
                {
                    PointF? last = null;
                    for (int i = 0; i < xs.Count; i++)
                    {
                        if (row[xs[i]] == DBNull.Value)
                        {
                            last = null;
                            continue;
                        }
                        double v = Convert.ToDouble(row[xs[i]]);
                        PointF p = new PointF(plot.Left + step * i, (float)(plot.Bottom - plot.Height * (v - min) / (max - min)));
                        if (last.HasValue)
                            g.DrawLine(pen, last.Value, p);
                        g.FillEllipse(pen.Brush, p.X - 3, p.Y - 3, 6, 6);
                        last = p;
                    }
                    List<string> text = new List<string>();
                    foreach (DataColumn c in labels)
                        text.Add(row[c].ToString());
                    float ly = plot.Bottom + Font.Height + 10 + n * (Font.Height + 2);
                    g.FillRectangle(pen.Brush, plot.Left, ly + 3, 12, Font.Height - 6);
                    g.DrawString(string.Join(" ", text.ToArray()), Font, Brushes.Black, plot.Left + 16, ly);
                }
                n++;
            }
        }
    }
}
