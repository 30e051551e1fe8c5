// Plain stand-in for the chart library's drawing objects, written from what BrareNex calls: one
// tool (a straight line between two points of the price area, kept by date and price), the
// objects of each chart with their tree and property grid, copy and paste, storage per chart and
// cycle, and profiles (named folders for that storage).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Melsator.Finance.Win;

namespace Melsator.Finance.Objects
{
	/// <summary>A drawing object: its colour and width.</summary>
	public class BaseObject
	{
		/// <summary>Folder where the objects of each chart and cycle are kept.</summary>
		public static string StorageDir = "";

		public Color LineColor { get; set; } = Color.Blue;
		public int LineWidth { get; set; } = 1;
	}

	/// <summary>A straight line from (Date1, Price1) to (Date2, Price2) on the price area.</summary>
	public class LineObject : BaseObject
	{
		public DateTime Date1 { get; set; }
		public double Price1 { get; set; }
		public DateTime Date2 { get; set; }
		public double Price2 { get; set; }

		public LineObject Clone()
		{
			return (LineObject)MemberwiseClone();
		}

		public override string ToString()
		{
			return "Line " + Date1.ToString("yyyy-MM-dd HH:mm") + " - " + Date2.ToString("yyyy-MM-dd HH:mm");
		}
	}

	public class ProfileItem
	{
		public string sProfileName;
	}

	/// <summary>The named profiles; each keeps its stored objects in a folder of its name under BaseObject.StorageDir.</summary>
	public class ObjectProfile
	{
		public List<ProfileItem> Profiles = new List<ProfileItem>();
		/// <summary>The active profile's name; "" is the Default profile.</summary>
		public string ActiveProfile = "";

		/// <summary>Adds the profile and makes it active; false for an empty or taken name.</summary>
		public bool AddProfile(string name)
		{
			name = (name ?? "").Trim();
			if (name == "" || name == "Default" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Profiles.Exists(p => p.sProfileName == name))
				return false;
			ProfileItem pi = new ProfileItem();
			pi.sProfileName = name;
			Profiles.Add(pi);
			ActiveProfile = name;
			return true;
		}

		/// <summary>Removes the profile from the list (its folder stays); the Default profile takes over if it was active.</summary>
		public void DeleteProfile(string name)
		{
			Profiles.RemoveAll(p => p.sProfileName == name);
			if (ActiveProfile == name)
				ActiveProfile = "";
		}

		internal string Folder
		{
			get { return ActiveProfile == "" ? BaseObject.StorageDir : Path.Combine(BaseObject.StorageDir, ActiveProfile); }
		}
	}

	/// <summary>The drawing objects of one chart: drawn with the tool panel's line tool, listed in the tree, edited in the property grid.</summary>
	public class ObjectManager
	{
		/// <summary>Folder of the profile list.</summary>
		public static string AppDataPath = "";
		/// <summary>GUID of the manager of the active chart, which answers the tool panel.</summary>
		public static string ActiveOM = "";
		public static ObjectProfile Profile = new ObjectProfile();
		private static LineObject oClipboard;

		private readonly ChartWinControl chart;
		private readonly PropertyGrid pg;
		private readonly ObjectToolPanel otp;
		private readonly ObjectTree tree;
		private readonly string sGUID = Guid.NewGuid().ToString();
		private readonly List<LineObject> lObjects = new List<LineObject>();
		private LineObject oSelected;
		private LineObject oDrawing;

		/// <summary>The chart's cross cursor and statistics, switched off while the line tool is chosen.</summary>
		public bool SavedCrossCursor;
		public bool SavedStatistic;

		public ObjectManager(ChartWinControl chart, PropertyGrid pg, ObjectToolPanel otp, ObjectTree tree)
		{
			this.chart = chart;
			this.pg = pg;
			this.otp = otp;
			this.tree = tree;
			chart.MouseDown += Chart_MouseDown;
			chart.MouseMove += Chart_MouseMove;
			chart.MouseUp += Chart_MouseUp;
			chart.KeyDown += Chart_KeyDown;
			chart.Paint += Chart_Paint;
			chart.VisibleChanged += Chart_VisibleChanged;
			pg.PropertyValueChanged += PG_PropertyValueChanged;
			otp.ToolsChanged += OTP_ToolsChanged;
			otp.ProfileChanging += OTP_ProfileChanging;
		}

		public string GUID
		{
			get { return sGUID; }
		}

		public IList<LineObject> Objects
		{
			get { return lObjects.AsReadOnly(); }
		}

		public BaseObject SelectedObject
		{
			get { return oSelected; }
			set
			{
				oSelected = value as LineObject;
				if (pg.SelectedObject is LineObject || oSelected != null)
					pg.SelectedObject = oSelected;
				if (ReferenceEquals(tree.ObjectManager, this))
					tree.RebuildTree(this);
				chart.NeedRedraw();
			}
		}

		public bool IsClipboardObject
		{
			get { return oClipboard != null; }
		}

		/// <summary>Unhooks the manager from the chart and the shared panels.</summary>
		public void FinalizeOM()
		{
			chart.MouseDown -= Chart_MouseDown;
			chart.MouseMove -= Chart_MouseMove;
			chart.MouseUp -= Chart_MouseUp;
			chart.KeyDown -= Chart_KeyDown;
			chart.Paint -= Chart_Paint;
			chart.VisibleChanged -= Chart_VisibleChanged;
			pg.PropertyValueChanged -= PG_PropertyValueChanged;
			otp.ToolsChanged -= OTP_ToolsChanged;
			otp.ProfileChanging -= OTP_ProfileChanging;
			if (pg.SelectedObject is LineObject && lObjects.Contains((LineObject)pg.SelectedObject))
				pg.SelectedObject = null;
			if (ReferenceEquals(tree.ObjectManager, this))
				tree.RebuildTree(null);
		}

		public void Copy()
		{
			if (oSelected != null)
				oClipboard = oSelected.Clone();
		}

		public void Paste()
		{
			if (oClipboard == null)
				return;
			LineObject o = oClipboard.Clone();
			lObjects.Add(o);
			SelectedObject = o;
		}

		public void DeleteSelected()
		{
			if (oSelected != null && lObjects.Remove(oSelected))
				SelectedObject = null;
		}

		#region Storage

		public string SaveObjectToString(string symbol)
		{
			XmlDocument xd = new XmlDocument();
			XmlElement xRoot = xd.CreateElement("Objects");
			xRoot.SetAttribute("Symbol", symbol);
			xd.AppendChild(xRoot);
			foreach (LineObject o in lObjects)
			{
				XmlElement x = xd.CreateElement("Line");
				x.SetAttribute("Date1", o.Date1.ToOADate().ToString("R", CultureInfo.InvariantCulture));
				x.SetAttribute("Price1", o.Price1.ToString("R", CultureInfo.InvariantCulture));
				x.SetAttribute("Date2", o.Date2.ToOADate().ToString("R", CultureInfo.InvariantCulture));
				x.SetAttribute("Price2", o.Price2.ToString("R", CultureInfo.InvariantCulture));
				x.SetAttribute("Color", o.LineColor.ToArgb().ToString());
				x.SetAttribute("Width", o.LineWidth.ToString());
				xRoot.AppendChild(x);
			}
			return xd.OuterXml;
		}

		/// <summary>The objects of a string from SaveObjectToString replace the chart's; an empty string clears them.</summary>
		public void LoadObjectFromString(string symbol, string objects, bool keepScale)
		{
			lObjects.Clear();
			if (!string.IsNullOrEmpty(objects))
			{
				XmlDocument xd = new XmlDocument();
				xd.LoadXml(objects);
				foreach (XmlElement x in xd.DocumentElement.SelectNodes("Line"))
				{
					LineObject o = new LineObject();
					o.Date1 = DateTime.FromOADate(double.Parse(x.GetAttribute("Date1"), CultureInfo.InvariantCulture));
					o.Price1 = double.Parse(x.GetAttribute("Price1"), CultureInfo.InvariantCulture);
					o.Date2 = DateTime.FromOADate(double.Parse(x.GetAttribute("Date2"), CultureInfo.InvariantCulture));
					o.Price2 = double.Parse(x.GetAttribute("Price2"), CultureInfo.InvariantCulture);
					o.LineColor = Color.FromArgb(int.Parse(x.GetAttribute("Color")));
					o.LineWidth = int.Parse(x.GetAttribute("Width"));
					lObjects.Add(o);
				}
			}
			SelectedObject = null;
		}

		/// <summary>Writes the objects to the file name in the active profile's folder; without force an empty set writes nothing.</summary>
		public void SaveObject(string symbol, string name, bool force)
		{
			if (BaseObject.StorageDir == "" || (lObjects.Count == 0 && !force))
				return;
			Directory.CreateDirectory(Profile.Folder);
			File.WriteAllText(Path.Combine(Profile.Folder, name + ".xml"), SaveObjectToString(symbol));
		}

		/// <summary>When changed, the objects saved under name (none if there is no file) replace the chart's.</summary>
		public void LoadObject(string symbol, string name, bool changed)
		{
			if (!changed)
				return;
			string sFile = Path.Combine(Profile.Folder, name + ".xml");
			LoadObjectFromString(symbol, BaseObject.StorageDir != "" && File.Exists(sFile) ? File.ReadAllText(sFile) : "", false);
		}

		private static string ProfileFile
		{
			get { return Path.Combine(AppDataPath, "ObjectProfiles.xml"); }
		}

		public static void LoadProfile()
		{
			Profile = new ObjectProfile();
			if (!File.Exists(ProfileFile))
				return;
			XmlDocument xd = new XmlDocument();
			xd.Load(ProfileFile);
			foreach (XmlElement x in xd.DocumentElement.SelectNodes("Profile"))
				Profile.AddProfile(x.GetAttribute("Name"));
			Profile.ActiveProfile = xd.DocumentElement.GetAttribute("Active");
		}

		public static void SaveProfile()
		{
			XmlDocument xd = new XmlDocument();
			XmlElement xRoot = xd.CreateElement("Profiles");
			xRoot.SetAttribute("Active", Profile.ActiveProfile);
			xd.AppendChild(xRoot);
			foreach (ProfileItem pi in Profile.Profiles)
			{
				XmlElement x = xd.CreateElement("Profile");
				x.SetAttribute("Name", pi.sProfileName);
				xRoot.AppendChild(x);
			}
			xd.Save(ProfileFile);
		}

		/// <summary>Makes the active profile's folder and fills the tool panel's profile list; the text of a failure, else null.</summary>
		public static string BackgroundLoading(ObjectToolPanel otp)
		{
			try
			{
				if (BaseObject.StorageDir != "")
					Directory.CreateDirectory(Profile.Folder);
				otp.UpdateProfiles();
				return null;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>Raises the chart's event named, so that the program saves or loads the objects as on a change of cycle.</summary>
		private void OTP_ProfileChanging(string sEvent)
		{
			AfterDataCycleChanged d = (AfterDataCycleChanged)typeof(ChartWinControl).GetField(sEvent, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chart);
			if (d != null)
				d(chart, new DataCycleChangedEventArgs(true));
		}

		#endregion

		#region Drawing

		private FormulaArea Area
		{
			get { return chart.Chart.MainArea; }
		}

		/// <summary>The bar position of a date, between bars and past the last bar too.</summary>
		private double IndexOf(DateTime dt)
		{
			Win.FormulaChart fc = chart.Chart;
			int i = fc.DateToIndex(dt);
			double d0 = fc.IndexToDoubleDate(i, fc.DataProvider, true), d1 = fc.IndexToDoubleDate(i + 1, fc.DataProvider, true);
			return d1 > d0 ? i + (dt.ToOADate() - d0) / (d1 - d0) : i;
		}

		private PointF[] PointsOf(LineObject o)
		{
			return new PointF[] {
				new PointF(chart.Chart.IndexToX(IndexOf(o.Date1)), Area.ValueToY(o.Price1)),
				new PointF(chart.Chart.IndexToX(IndexOf(o.Date2)), Area.ValueToY(o.Price2)) };
		}

		private void Chart_Paint(object sender, PaintEventArgs e)
		{
			if (chart.Chart.DataProvider == null || Area.PlotRectangle.Height <= 0)
				return;
			e.Graphics.SetClip(Area.PlotRectangle);
			foreach (LineObject o in oDrawing == null ? lObjects : new List<LineObject>(lObjects) { oDrawing })
				using (Pen p = new Pen(o.LineColor, o.LineWidth + (o == oSelected ? 2 : 0)))
				{
					PointF[] ap = PointsOf(o);
					e.Graphics.DrawLine(p, ap[0], ap[1]);
				}
			e.Graphics.ResetClip();
		}

		/// <summary>The line within 4 pixels of the point, if any.</summary>
		private LineObject HitTest(Point pt)
		{
			foreach (LineObject o in lObjects)
			{
				PointF[] ap = PointsOf(o);
				float dx = ap[1].X - ap[0].X, dy = ap[1].Y - ap[0].Y, len2 = dx * dx + dy * dy;
				float t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((pt.X - ap[0].X) * dx + (pt.Y - ap[0].Y) * dy) / len2));
				float ex = ap[0].X + t * dx - pt.X, ey = ap[0].Y + t * dy - pt.Y;
				if (ex * ex + ey * ey <= 16)
					return o;
			}
			return null;
		}

		private static void Handled(MouseEventArgs e)
		{
			HandledMouseEventArgs he = e as HandledMouseEventArgs;
			if (he != null)
				he.Handled = true;
		}

		private void Chart_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || chart.Chart.DataProvider == null)
				return;
			ActiveOM = sGUID;
			if (otp.LineTool && Area.PlotRectangle.Contains(e.Location))
			{
				oDrawing = new LineObject();
				oDrawing.Date1 = oDrawing.Date2 = chart.Chart.IndexToDate(chart.Chart.XToIndex(e.X));
				oDrawing.Price1 = oDrawing.Price2 = Area.YToValue(e.Y);
				Handled(e);
				return;
			}
			LineObject o = HitTest(e.Location);
			if (o != null)
				Handled(e);
			if (o != null || oSelected != null)
				SelectedObject = o;
		}

		private void Chart_MouseMove(object sender, MouseEventArgs e)
		{
			if (oDrawing == null)
				return;
			oDrawing.Date2 = chart.Chart.IndexToDate(chart.Chart.XToIndex(e.X));
			oDrawing.Price2 = Area.YToValue(e.Y);
		}

		private void Chart_MouseUp(object sender, MouseEventArgs e)
		{
			if (oDrawing == null)
				return;
			LineObject o = oDrawing;
			oDrawing = null;
			if (o.Date1 != o.Date2 || o.Price1 != o.Price2)
			{
				lObjects.Add(o);
				SelectedObject = o;
			}
			if (otp.ResetAfterEachDraw)
				otp.LineTool = false;
			chart.NeedRedraw();
		}

		/// <summary>The chart shown (its tab chosen) becomes the active one, with its objects in the tree and the property grid.</summary>
		private void Chart_VisibleChanged(object sender, EventArgs e)
		{
			if (!chart.Visible)
				return;
			ActiveOM = sGUID;
			tree.RebuildTree(this);
			pg.SelectedObject = oSelected;
		}

		private void Chart_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && oSelected != null)
			{
				DeleteSelected();
				e.Handled = true;
			}
		}

		private void PG_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if (lObjects.Contains(oSelected))
			{
				chart.NeedRedraw();
				if (ReferenceEquals(tree.ObjectManager, this))
					tree.RebuildTree(this);
			}
		}

		/// <summary>While the line tool is chosen the active chart shows no cross cursor or statistics.</summary>
		private void OTP_ToolsChanged(object sender, EventArgs e)
		{
			if (ActiveOM != sGUID)
				return;
			if (otp.LineTool)
			{
				SavedCrossCursor = chart.ShowCrossCursor;
				SavedStatistic = chart.ShowStatistic;
				chart.ShowCrossCursor = chart.ShowStatistic = false;
			}
			else
			{
				chart.ShowCrossCursor |= SavedCrossCursor;
				chart.ShowStatistic |= SavedStatistic;
				SavedCrossCursor = SavedStatistic = false;
			}
		}

		#endregion
	}
}
