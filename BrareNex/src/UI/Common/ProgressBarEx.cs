using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace BrareNex.UI.Common
{
	/// <summary>
	/// Summary description for ProgressBarEx.
	/// </summary>
	public class ProgressBarEx : System.Windows.Forms.ProgressBar
	{
		private System.ComponentModel.IContainer components;

		private string sMessage = "";
		/// <summary>
		/// The font and brush are kept as fields and reused on every paint.
		/// </summary>
		private Font fMessage = new Font("Arial", 7, FontStyle.Bold);
		private System.Drawing.SolidBrush brshMessage = new SolidBrush(Color.Black);
			
		public ProgressBarEx()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Enable double buffering
            if (Application.RenderWithVisualStyles)
            { 
                // UserPaint routes all drawing through OnPaint. AllPaintingInWmPaint with
                // OptimizedDoubleBuffer paints background and bar in one buffered pass to avoid
                // flicker.
                this.SetStyle(ControlStyles.UserPaint |
					ControlStyles.ResizeRedraw | 
					ControlStyles.Selectable | 
					ControlStyles.AllPaintingInWmPaint | 
					ControlStyles.OptimizedDoubleBuffer, true); 
            }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// ProgressBarEx
			// 
			this.Size = new System.Drawing.Size(224, 21);
			this.Name = "ProgressBarEx";
			this.ResumeLayout(false);
		}
		#endregion
	
		#region properties
		public string Message
		{
			get { return sMessage; }
			set { sMessage = value; }
		}

		public Font MessageFont
		{
			get { return fMessage; }
			set { fMessage = value; }
		}

		public Color MessageColor
		{
			get { return brshMessage.Color; }
			// The color lives only in the brush, so setting it builds a new brush.
			set { brshMessage = new SolidBrush(value); }
		}
		#endregion
		/// <summary>
		/// Override the OnPaint method
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
            base.OnPaint(e);

			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighSpeed;

			//Get the current dimensions.
			int Margin = 2;
			// Multiplying before dividing keeps integer precision. Value 30 on 0..100 with width
			// 224 gives 30*220/100 = 66, while dividing first would give 0.
			int ColorBarWidth = this.Value - this.Minimum;
			ColorBarWidth *= this.Size.Width - 2 * Margin;
			ColorBarWidth /= this.Maximum - this.Minimum;

			//Make the value bar at least one chunk wide so they can always see something non-zero..
			if (ColorBarWidth == 0 && this.Value > 0)
			{
				// For example, Value 1 on 0..1000 with width 224 gives 220/1000 = 0, so a minimum
				// width is used instead.
				ColorBarWidth = Application.RenderWithVisualStyles ? ProgressBarRenderer.ChunkThickness : 1;
			}


			//Draw the value bar.
            Rectangle valueBarBounds = new Rectangle(this.ClientRectangle.X + Margin, 
				this.ClientRectangle.Y + Margin, ColorBarWidth, 
				this.ClientRectangle.Height - 2 * Margin);

            if (Application.RenderWithVisualStyles)
            {
                // The track is drawn over the whole client area before the chunks, so the chunks
                // sit on top.
                ProgressBarRenderer.DrawHorizontalBar(g, this.ClientRectangle);                
            }				

			if (Application.RenderWithVisualStyles)
			{
				ProgressBarRenderer.DrawHorizontalChunks(g, valueBarBounds);
			}
			else
			{
				using (SolidBrush b = new SolidBrush(this.ForeColor))
				{
					g.FillRectangle(b, valueBarBounds);
				}
			}

			// The message is drawn last, centred on the control, so it stays visible over the bar.
			SizeF s = e.Graphics.MeasureString(sMessage, fMessage);

			e.Graphics.DrawString(sMessage, fMessage, brshMessage, 
				(this.Width - s.Width)/2, (this.Height - s.Height)/2);
		}
		
	}
}
