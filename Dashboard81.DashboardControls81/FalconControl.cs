namespace Dashboard81.DashboardControls81 
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FalconControl.
	/// </summary>
	public class FalconControl : System.Windows.Forms.UserControl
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
				// The six values are stored before the repaint because PaintControl reads the
				// fields, not the arguments.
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
			// All drawing goes through CreateGraphics rather than e.Graphics. The same routine
			// therefore also serves direct repaints from UpdateCameraOutput.
			this.PaintControl();
		}

		/// <summary>
		/// Handles OnResize event of the control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Handle_OnResize(object sender, System.EventArgs e)
		{
			// Any resize snaps the control to 329x249. Setting the size here raises Resize again,
			// but the second call changes nothing, so it stops there.
			this.Width = 329;
			this.Height = WIDTH;
		}

		#region Constructor

		public FalconControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			x = y = 0;
			x1 = y1 = 0;
			x2 = y2 = 0;

			labelFont = new Font("MS Sans Serif", 8);

			// This size holds only until the first Resize. The handler is attached after this
			// point, so this assignment does not trigger the snap to 329x249.
			this.Width = WIDTH;
			this.Height = HEIGHT;

			// perform initial paint
			this.PaintControl();

			// add event handlers
			this.Paint += new PaintEventHandler(Handle_OnPaint);
			// The handlers are attached only after the first paint, so that paint triggers neither
			// of them.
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
			// FalconControl
			// 
			this.Name = "Camera Control";
			this.Size = new System.Drawing.Size(344, 272);
		}

		#endregion

		/// <summary>
		/// The box runs from the screen position of (x1,y1) to that of (x2,y2), so its width is x1
		/// - x2 and its height is y1 - y2 in camera units. For example, x1 = 100 and x2 = 40 give a
		/// box 60 pixels wide.
		/// </summary>
		private void DrawBoundingBox(System.Drawing.Graphics g)
		{
			Point p, p1;
			p = this.TransformPoint(x1, y1);
			p1 = this.TransformPoint(x2, y2);

			// draw the outside rectangle
			using (HatchBrush brush = new HatchBrush( HatchStyle.BackwardDiagonal, Color.LightBlue, Color.White)) g.FillRectangle( brush, p.X, p.Y, p1.X - p.X, p1.Y - p.Y );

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
		/// Draws a 6x6 marker centred on the screen position of camera point (x,y) and labels it
		/// with its camera coordinates, not with its screen coordinates.
		/// </summary>
		private void DrawPoint(int x, int y, System.Drawing.Color c, Graphics g, LabelLocation loc)
		{
			Point p;
			p = this.TransformPoint(x, y);

			string s = x.ToString() + "," + y.ToString();

			// The offset of 3 is half the marker size, so the marker is centred on the point.
			using (SolidBrush brush = new SolidBrush(c)) g.FillRectangle(brush, p.X - 3, p.Y - 3, 6, 6);
			this.DrawString(s, x, y, g, loc);
		}

		/// <summary>
		/// The text is placed relative to the camera point (x,y). The 6-pixel gap clears the
		/// marker's 3-pixel half width, so the label never covers the marker.
		/// </summary>
		private void DrawString(string s, int x, int y, Graphics g, LabelLocation loc)
		{
			SizeF		sSize;
			Point		p;
			PointF		outputPoint;

			sSize = g.MeasureString( s, labelFont);
			p = this.TransformPoint(x, y);

			outputPoint = new PointF(p.X, p.Y);

			// Top and Bottom centre the text horizontally, and Left and Right centre it
			// vertically. For example, text 40 wide with Top is placed 20 pixels left of the point
			// and its full height plus 6 above it.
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

			g.DrawString( s, labelFont, System.Drawing.Brushes.Black, outputPoint);
		}

		/// <summary>
		/// Paints the entire control
		/// </summary>
		private void PaintControl()
		{
			Graphics	g;

			g = this.CreateGraphics();
			g.Clear( System.Drawing.Color.White );

			int localWidth, localHeight;
			localWidth = 328;
			localHeight = 248;

			// draw the big outside rectangle
            g.DrawRectangle(System.Drawing.Pens.Black, 0, 0, localWidth, localHeight);

			// draw the inside rectangle
            g.DrawRectangle(System.Drawing.Pens.Black, 91, 62, 152, 120);

			// annotate the corners, since we know their coordinates
			this.DrawPoint(1, 1, System.Drawing.Color.Black, g, LabelLocation.Bottom);
			// Camera point (152,120) maps to screen point (92,64), the upper left of the inner
			// rectangle.
			this.DrawPoint(152, 120, System.Drawing.Color.Black, g, LabelLocation.Top);

			// A target point of (0,0) is taken to mean that nothing is seen. In that case the
			// bounding box values are ignored, even if they are nonzero.
			if ( (x == 0) && (y == 0) )
			{
				// fill the area
				HatchBrush brush = new HatchBrush( HatchStyle.BackwardDiagonal, Color.LightGray, Color.White);
				// This fill is inset 5 pixels from the 91,62 inner rectangle on every side, so the
				// frame line stays visible.
				g.FillRectangle( brush, 96, 67, 142, 110 );
				brush.Dispose();

				// Camera point (76,50) maps to screen point (168,134), and the text is centred
				// above it.
				this.DrawString("TARGET NOT VISIBLE!", 76, 50, g, LabelLocation.Top);
			}
			else
			{
				// draw the bounding box
				this.DrawBoundingBox(g);

				// draw the first point
				this.DrawPoint(x1, y1, System.Drawing.Color.Blue, g, LabelLocation.Left);

				// draw the second point
				this.DrawPoint(x2, y2, System.Drawing.Color.Blue, g, LabelLocation.Right);

				// draw the 3rd point
				this.DrawPoint(x, y, System.Drawing.Color.Red, g, LabelLocation.Bottom);
			}
			g.Dispose();

		}

		/// <summary>
		/// Maps camera coordinates to screen pixels with both axes mirrored, so larger camera x
		/// moves left and larger camera y moves up. For example, (1,1) maps to (243,183), and
		/// (152,120) maps to (92,64).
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
