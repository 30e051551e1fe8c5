/*
 * Stores a line's color, width and dash style, takes them from a FormulaData pen or its fallback
 * fields, and writes or reads them as attributes of an XML element.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace Melsator.Finance
{
	public class LineSettings
	{
		public Color LineColor=Color.Empty;
		public int LineWidth=1;
		public DashStyle LineStyle=DashStyle.Solid;

		public LineSettings()
		{
		}

		/// <summary>
		/// Uses the pen's values when a pen is set; its float width is truncated, so 1.5 becomes 1.
		/// </summary>
		public LineSettings(FormulaData fd)
		{
			if (fd.LinePen!=null)
			{
				this.LineColor=fd.LinePen.Color;
				this.LineWidth=(int)fd.LinePen.Width;
				this.LineStyle=fd.LinePen.DashStyle;
			}
			else
			{
				this.LineColor=fd.FormulaUpColor;
				this.LineWidth=fd.LineWidth;
				this.LineStyle=fd.DashStyle;
			}
		}

		public void SaveToXml(XmlElement xEl)
		{
			// An empty color writes no color attributes, which LoadFromXml reads back as
			// Color.Empty.
			if (!this.LineColor.IsEmpty)
			{
				xEl.SetAttribute("LineColorR",this.LineColor.R.ToString());
				xEl.SetAttribute("LineColorG",this.LineColor.G.ToString());
				xEl.SetAttribute("LineColorB",this.LineColor.B.ToString());
			}
			xEl.SetAttribute("LineWidth",this.LineWidth.ToString());
			// Saved as the enum's number, so DashStyle.Dash is written as 1.
			xEl.SetAttribute("LineStyle",((int)this.LineStyle).ToString());
		}

		public void LoadFromXml(XmlElement xEl)
		{
			try
			{
				// A missing or unparsable channel leaves the color empty; a loaded color is fully
				// opaque.
				if (xEl.HasAttribute("LineColorR") && xEl.HasAttribute("LineColorG") && xEl.HasAttribute("LineColorB"))
					this.LineColor=Color.FromArgb(Byte.Parse(xEl.GetAttribute("LineColorR")),Byte.Parse(xEl.GetAttribute("LineColorG")),Byte.Parse(xEl.GetAttribute("LineColorB")));
				else this.LineColor=Color.Empty;
			}
			catch
			{
				this.LineColor=Color.Empty;
			}
			try
			{
				// A missing or unparsable width or style keeps the current value.
				this.LineWidth=int.Parse(xEl.GetAttribute("LineWidth"));
			}
			catch{}
			try
			{
				this.LineStyle=(DashStyle)int.Parse(xEl.GetAttribute("LineStyle"));
			}
			catch{}
		}
	}
}
