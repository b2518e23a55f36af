namespace Dashboard81.DashboardControls81 
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Falcon control, LCARS STYLE
	/// </summary>
	public class LCARS_FalconControl : System.Windows.Forms.UserControl
	{
		private const int BORDER = 45;
		private System.ComponentModel.Container components = null;
		private const int HEIGHT = 159;

		private System.Drawing.Font labelFont;
		private const int WIDTH = 249;

		// camera points
		private int x;
		private int x1;
		private int x2;
		
		private int y;
		private int y1;
		private int y2;

		/// <summary>
		/// Handles dynamic updating of the display.
		/// </summary>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		/// <param name="X1"></param>
		/// <param name="Y1"></param>
		/// <param name="X2"></param>
		/// <param name="Y2"></param>
		public void UpdateCameraOutput(int X, int Y, int X1, int Y1, int X2, int Y2)
		{
			// update the camera output

			if ( (x != X) || (y != Y) || (x1 != X1) || (y1 != Y1) || (x2 != X2) || (y2 != Y2) )
			{
				// The fields must be set before the repaint because PaintControl reads them.
				x = X;
				y = Y;
				x1 = X1;
				y1 = Y1;
				x2 = X2;
				y2 = Y2;
				// repaint the control
				this.PaintControl();
			}
		}

		/// <summary>
		/// Handles the OnPaint event of the control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handle_OnPaint(object sender, PaintEventArgs e)
		{
			// Painting always uses CreateGraphics, so the same routine also serves the direct
			// repaints from UpdateCameraOutput.
			this.PaintControl();
		}

		/// <summary>
		/// Handles OnResize event of the control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handle_OnResize(object sender, System.EventArgs e)
		{
			// Any resize snaps the control to 329x249. Because the re-raised Resize finds the size
			// unchanged, it does not change it again.
			this.Width = 329;
			this.Height = WIDTH;
		}

		#region Constructor

		public LCARS_FalconControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			x = y = 0;
			x1 = y1 = 0;
			x2 = y2 = 0;

			labelFont = new Font("MS Sans Serif", 8);

			// The control keeps 249x159 only until the first Resize, because the handler is
			// attached after this point.
			this.Width = WIDTH;
			this.Height = HEIGHT;

			// perform initial paint
			this.PaintControl();

			// add event handlers
			this.Paint += new PaintEventHandler(Handle_OnPaint);
			this.Resize += new EventHandler(Handle_OnResize);
		}

		#endregion

		#region InitializeComponent

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// LCARS_FalconControl
			// 
			this.Name = "Camera Control";
			this.Size = new System.Drawing.Size(344, 272);
		}

		#endregion

		private void DrawBoundingBox(System.Drawing.Graphics g)
		{
			Point p, p1;
			p = this.TransformPoint(x1, y1);
			p1 = this.TransformPoint(x2, y2);

			// draw the outside rectangle
            using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.LightPink, Color.Black)) g.FillRectangle(brush, p.X, p.Y, p1.X - p.X, p1.Y - p.Y);

            g.DrawRectangle(System.Drawing.Pens.Blue, p.X, p.Y, (p1.X - p.X), (p1.Y - p.Y));
		}

		enum LabelLocation
		{
			Top,
			Bottom,
			Left,
			Right
		}

		/// <summary>
		/// The label shows the camera coordinates, not the screen position.
		/// </summary>
		private void DrawPoint(int x, int y, System.Drawing.Color c, Graphics g, LabelLocation loc)
		{
			Point p;
			p = this.TransformPoint(x, y);

			string s = x.ToString() + "," + y.ToString();

			// The offset of 3 is half the 6-pixel marker, so the marker is centred on the
			// transformed point.
			using (SolidBrush brush = new SolidBrush(c)) g.FillRectangle(brush, p.X - 3, p.Y - 3, 6, 6);
			this.DrawString(s, x, y, g, loc);
		}

		private void DrawString(string s, int x, int y, Graphics g, LabelLocation loc)
		{
			SizeF		sSize;
			Point		p;
			PointF		outputPoint;

			sSize = g.MeasureString( s, labelFont);
			p = this.TransformPoint(x, y);

			outputPoint = new PointF(p.X, p.Y);

			// Top and Bottom centre the text horizontally, and Left and Right centre it
			// vertically. The 6-pixel gap clears the marker's 3-pixel half width.
			switch (loc)
			{
				case LabelLocation.Top:
					outputPoint.X = outputPoint.X - (sSize.Width)/2;
					outputPoint.Y = outputPoint.Y - sSize.Height - 6;
					break;
				case LabelLocation.Bottom:
					outputPoint.X = outputPoint.X - (sSize.Width)/2;
					outputPoint.Y = outputPoint.Y + 6;
					break;
				case LabelLocation.Left:
					outputPoint.X = outputPoint.X - (sSize.Width) - 6;
					outputPoint.Y = outputPoint.Y - (sSize.Height)/2;
					break;
				case LabelLocation.Right:
					outputPoint.X = outputPoint.X + 6;
					outputPoint.Y = outputPoint.Y - (sSize.Height)/2;
					break;
			}

            g.DrawString(s, labelFont, System.Drawing.Brushes.Orange, outputPoint);
		}

		/// <summary>
		/// Paints the entire control
		/// </summary>
		private void PaintControl()
		{
			Graphics	g;

			g = this.CreateGraphics();
            // The clear must come first, because every repaint redraws the whole control from
            // scratch.
            g.Clear(System.Drawing.Color.Black);

			int localWidth, localHeight;
			localWidth = 328;
			localHeight = 248;

			// draw the big outside rectangle
            g.DrawRectangle(System.Drawing.Pens.Orange, 0, 0, localWidth, localHeight);

			// draw the inside rectangle
            g.DrawRectangle(System.Drawing.Pens.Orange, 91, 62, 152, 120);

			// annotate the corners, since we know their coordinates
			this.DrawPoint(1, 1, System.Drawing.Color.Orange, g, LabelLocation.Bottom);
			// Camera point (152,120) maps to screen point (92,64), which is the upper left of the
			// inner rectangle drawn at 91,62.
			this.DrawPoint(152, 120, System.Drawing.Color.Orange, g, LabelLocation.Top);

			// A target point of (0,0) means that nothing is seen. In that case the bounding box
			// values are not drawn.
			if ( (x == 0) && (y == 0) )
			{
				// fill the area
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(64, 41, 00))) g.FillRectangle(brush, 92, 63, 151, 119);
                // Camera point (76,50) maps to screen point (168,134), and the text is centred
                // above it in orange.
                this.DrawString("TARGET NOT VISIBLE!", 76, 50, g, LabelLocation.Top);
			}
			else
			{
                // fill the area
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(64, 41, 00))) g.FillRectangle(brush, 92, 63, 151, 119);
                // draw the bounding box
				this.DrawBoundingBox(g);

				// draw the first point
				this.DrawPoint(x1, y1, System.Drawing.Color.OrangeRed, g, LabelLocation.Left);

				// draw the second point
				this.DrawPoint(x2, y2, System.Drawing.Color.OrangeRed, g, LabelLocation.Right);

				// draw the 3rd point
				this.DrawPoint(x, y, System.Drawing.Color.OrangeRed, g, LabelLocation.Bottom);
			}
			g.Dispose();

		}

		/// <summary>
		/// Both axes are mirrored. For example, (1,1) maps to (243,183), and (152,120) maps to
		/// (92,64), matching the inner rectangle.
		/// </summary>
		private System.Drawing.Point TransformPoint(int x, int y)
		{
			System.Drawing.Point retVal = new System.Drawing.Point();
			retVal.X = 244 - x;  // x
			retVal.Y = 184 - y; // y
			return retVal;
		}
	}
}
