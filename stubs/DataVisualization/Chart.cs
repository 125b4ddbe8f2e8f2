// Stand-in for System.Windows.Forms.DataVisualization (Mono's throws NotImplementedException): the members WaveReX's editor uses, drawing each series as a filled area.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting {
	/// <summary>
	/// Paints each series as a filled polygon scaled to the client area, and its point collections
	/// invalidate the owning chart on every change unless updates are suspended.
	/// </summary>
	public enum SeriesChartType {
		SplineArea
	}

	public class Chart : Control, ISupportInitialize {
		public Chart() {
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
			ChartAreas = new Collection<ChartArea>();
			Series = new SeriesCollection(this);
			BorderSkin = new BorderSkin();
		}

		public Collection<ChartArea> ChartAreas { get; private set; }

		public SeriesCollection Series { get; private set; }

		public BorderSkin BorderSkin { get; private set; }

		public void BeginInit() {
		}

		public void EndInit() {
		}

		/// <summary>
		/// SplineArea is drawn here with straight segments, not curves. Each chart area's back
		/// color fills the whole client rectangle. Axes, grid, labels, 3D style and border skin are
		/// stored but never drawn, unlike the library Chart, which renders them.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle bounds = ClientRectangle;
			foreach (ChartArea area in ChartAreas) {
				using (Brush back = new SolidBrush(area.BackColor)) {
					e.Graphics.FillRectangle(back, bounds);
				}
			}
			foreach (Series series in Series) {
				List<PointF> points = series.Points.GetPoints();
				if (points.Count < 2) {
					continue;
				}
				float minX = float.MaxValue, maxX = float.MinValue, minY = 0, maxY = 0;
				foreach (PointF point in points) {
					minX = Math.Min(minX, point.X);
					maxX = Math.Max(maxX, point.X);
					minY = Math.Min(minY, point.Y);
					maxY = Math.Max(maxY, point.Y);
				}
				float scaleX = (bounds.Width - 1) / Math.Max(maxX - minX, 1);
				float scaleY = (bounds.Height - 1) / Math.Max(maxY - minY, 1);
				PointF[] shape = new PointF[points.Count + 2];
				for (int i = 0; i < points.Count; i++) {
					shape[i + 1] = new PointF((points[i].X - minX) * scaleX, (maxY - points[i].Y) * scaleY);
				}
				shape[0] = new PointF(shape[1].X, maxY * scaleY);
				shape[shape.Length - 1] = new PointF(shape[shape.Length - 2].X, maxY * scaleY);
				using (Brush fill = new SolidBrush(series.Color)) {
					e.Graphics.FillPolygon(fill, shape);
				}
				using (Pen pen = new Pen(series.Color, series.BorderWidth)) {
					e.Graphics.DrawLines(pen, shape);
				}
			}
		}
	}

	public class SeriesCollection : Collection<Series> {
		private readonly Chart chart;

		internal SeriesCollection(Chart chart) {
			this.chart = chart;
		}

		protected override void InsertItem(int index, Series item) {
			item.Points.SetOwner(chart);
			base.InsertItem(index, item);
		}
	}

	public class BorderSkin {
		public Color BorderColor { get; set; }
	}

	public class ChartArea {
		public ChartArea() {
			Area3DStyle = new ChartArea3DStyle();
			AxisX = new Axis();
			AxisY = new Axis();
		}

		public string Name { get; set; }

		public Color BackColor { get; set; }

		public ChartArea3DStyle Area3DStyle { get; private set; }

		public Axis AxisX { get; private set; }

		public Axis AxisY { get; private set; }
	}

	public class ChartArea3DStyle {
		public int Inclination { get; set; }

		public bool IsRightAngleAxes { get; set; }

		public int Rotation { get; set; }

		public int WallWidth { get; set; }
	}

	public class Axis {
		public Axis() {
			LabelStyle = new LabelStyle();
			MajorGrid = new Grid();
			MajorTickMark = new TickMark();
		}

		public bool IsLabelAutoFit { get; set; }

		public LabelStyle LabelStyle { get; private set; }

		public Color LineColor { get; set; }

		public Grid MajorGrid { get; private set; }

		public TickMark MajorTickMark { get; private set; }

		public Color TitleForeColor { get; set; }
	}

	public class LabelStyle {
		public bool Enabled { get; set; }

		public Color ForeColor { get; set; }
	}

	public class Grid {
		public Color LineColor { get; set; }
	}

	public class TickMark {
		public bool Enabled { get; set; }

		public Color LineColor { get; set; }
	}

	public class Series {
		public Series() {
			Points = new DataPointCollection();
		}

		public string Name { get; set; }

		public string ChartArea { get; set; }

		public SeriesChartType ChartType { get; set; }

		public Color Color { get; set; }

		public int BorderWidth { get; set; }

		public DataPointCollection Points { get; private set; }
	}

	public class DataPointCollection {
		private readonly List<PointF> points = new List<PointF>();

		private Control owner;

		private int suspended;

		internal void SetOwner(Control value) {
			owner = value;
		}

		internal List<PointF> GetPoints() {
			return points;
		}

		public void AddXY(double x, double y) {
			points.Add(new PointF((float)x, (float)y));
			Changed();
		}

		public void Clear() {
			points.Clear();
			Changed();
		}

		public void SuspendUpdates() {
			suspended++;
		}

		public void ResumeUpdates() {
			suspended = Math.Max(0, suspended - 1);
			Changed();
		}

		private void Changed() {
			if (suspended == 0 && owner != null) {
				owner.Invalidate();
			}
		}
	}
}
