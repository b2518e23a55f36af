/*
 * Draws a fixed-size panel showing a camera's tracked target: a reference point (x, y) and two
 * bounding-box corners (x1, y1) and (x2, y2), inside an orange frame on a black background.
 * Callers push new values through UpdateCameraOutput, which stores them in the six shared fields
 * and repaints only when one changed; the Paint event also repaints. PaintControl draws everything
 * through a Graphics from CreateGraphics. Every drawing helper maps camera coordinates to pixels
 * through TransformPoint, which mirrors both axes. When x and y are both zero, the panel shows a
 * not-visible message instead of the box and points.
 */
namespace Dashboard81.DashboardControls81 {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    
    public class LCARS_CMUControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Pixel offset of the inner frame's top-left corner from the control's edge.
        /// </summary>
        private const int BORDER = 45;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Height in pixels of the inner frame; also used as the camera y coordinate of the top
        /// corner label.
        /// </summary>
        private const int HEIGHT = 159;

        private System.Drawing.Font labelFont;

        /// <summary>
        /// Used as the control's height in pixels, not its width.
        /// </summary>
        private const int WIDTH = 249;

        /// <summary>
        /// Reference point of the target; PaintControl reads x and y both being zero as no target.
        /// </summary>
        private int x;

        /// <summary>
        /// Corner points of the bounding box, (x1, y1) and (x2, y2), in camera coordinates.
        /// </summary>
        private int x1;

        private int x2;

        private int y;

        private int y1;

        private int y2;

        public LCARS_CMUControl() {
            // 
            // This call is required by the Windows.Forms Designer.
            // 
            this.components = null;
            this.InitializeComponent();
            // All six start at zero, so the first paint shows the not-visible state.
            this.y = this.x = this.y1 = this.x1 = this.y2 = this.x2 = 0;
            this.labelFont = new System.Drawing.Font("MS Sans Serif", 8);
            // 329 by 249 matches the outline drawn from (0, 0) to (328, 248), which covers 329 by
            // 249 pixels.
            this.Width = 329;
            this.Height = WIDTH;
            // 
            // perform initial paint
            // 
            this.PaintControl();
            // 
            // add event handlers
            // 
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Handle_OnPaint);
            // Attached after the size is set above, so that sizing does not pass through
            // Handle_OnResize.
            this.Resize += new System.EventHandler(this.Handle_OnResize);
        }

        /// <summary>
        /// Handles dynamic updating of the display.
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        public void UpdateCameraOutput(int X, int Y, int X1, int Y1, int X2, int Y2) {
            // 
            // update the camera output
            // 
            if ((this.x != X) || (this.y != Y) || (this.x1 != X1) || (this.y1 != Y1) || (this.x2 != X2) || (this.y2 != Y2)) {
                // Reached when any of the six values differs; identical calls skip the repaint
                // entirely.
                this.x = X;
                this.y = Y;
                this.x1 = X1;
                this.y1 = Y1;
                this.x2 = X2;
                this.y2 = Y2;
                // 
                // repaint the control
                // 
                this.PaintControl();
            }
        }

        /// <summary>
        /// Because TransformPoint mirrors both axes, the drawn width is x1 - x2 and the height is
        /// y1 - y2. For example, corners (100, 80) and (40, 20) give a 60 by 60 box at pixel (184,
        /// 124).
        /// </summary>
        private void DrawBoundingBox(System.Drawing.Graphics g) {
            System.Drawing.Point p = this.TransformPoint(this.x1, this.y1);
            System.Drawing.Point p1 = this.TransformPoint(this.x2, this.y2);
            // 
            // draw the outside rectangle
            // 
            using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.LightPink, Color.Black)) g.FillRectangle(brush, p.X, p.Y, (p1.X - p.X), (p1.Y - p.Y));
            g.DrawRectangle(System.Drawing.Pens.Blue, p.X, p.Y, (p1.X - p.X), (p1.Y - p.Y));
        }

        /// <summary>
        /// Marks a point with a 6 by 6 square centred on its pixel position and labels it with its
        /// camera coordinates as "x,y", not the pixel ones.
        /// </summary>
        private void DrawPoint(int x, int y, System.Drawing.Color c, Graphics g, LabelLocation loc) {
            System.Drawing.Point p = this.TransformPoint(x, y);
            string s = x.ToString() + "," + y.ToString();
            using (SolidBrush brush = new SolidBrush(c)) g.FillRectangle(brush, (p.X - 3), (p.Y - 3), 6, 6);
            this.DrawString(s, x, y, g, loc);
        }

        /// <summary>
        /// Places the text beside the given camera point with a 6-pixel gap; Top and Bottom centre
        /// it horizontally, Left and Right centre it vertically. For Right at pixel (184, 124) with
        /// a label 13 pixels high, the text starts at (190, 117.5).
        /// </summary>
        private void DrawString(string s, int x, int y, Graphics g, LabelLocation loc) {
            System.Drawing.SizeF sSize = g.MeasureString(s, this.labelFont);
            System.Drawing.Point p = this.TransformPoint(x, y);
            System.Drawing.PointF outputPoint = new System.Drawing.PointF(p.X, p.Y);
            switch (loc) {
                case LabelLocation.Top:
                    outputPoint.X = outputPoint.X - (sSize.Width / 2);
                    // Subtracting the full measured height puts the text's bottom edge 6 pixels
                    // above the point.
                    outputPoint.Y = (outputPoint.Y - sSize.Height) - 6;
                    break;
                case LabelLocation.Bottom:
                    outputPoint.X = outputPoint.X - (sSize.Width / 2);
                    outputPoint.Y = outputPoint.Y + 6;
                    break;
                case LabelLocation.Left:
                    outputPoint.X = (outputPoint.X - sSize.Width) - 6;
                    outputPoint.Y = outputPoint.Y - (sSize.Height / 2);
                    break;
                case LabelLocation.Right:
                    outputPoint.X = outputPoint.X + 6;
                    outputPoint.Y = outputPoint.Y - (sSize.Height / 2);
                    break;
            }
            g.DrawString(s, this.labelFont, System.Drawing.Brushes.Orange, outputPoint);
        }

        /// <summary>
        /// Handles the OnPaint event of the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Handle_OnPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
            // Draws through CreateGraphics rather than the supplied e.Graphics.
            this.PaintControl();
        }

        /// <summary>
        /// Handles OnResize event of the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Handle_OnResize(object sender, System.EventArgs e) {
            // Puts the size back to 329 by 249 after any resize, so the fixed drawing coordinates
            // always fit the control.
            this.Width = 329;
            this.Height = WIDTH;
        }

        private void InitializeComponent() {
            // 
            // LCARS_CMUControl
            // 
            this.Name = "Camera Control";
            this.Size = new System.Drawing.Size(329, WIDTH);
        }

        /// <summary>
        /// Paints the entire control
        /// </summary>
        private void PaintControl() {
            // Created for each paint and released by the Dispose at the end.
            System.Drawing.Graphics g = this.CreateGraphics();
            g.Clear(System.Drawing.Color.Black);
            int localWidth = 328;
            int localHeight = 248;
            // 
            // draw the big outside rectangle
            // 
            g.DrawRectangle(System.Drawing.Pens.Orange, 0, 0, localWidth, localHeight);
            // 
            // draw the inside rectangle
            // 
            g.DrawRectangle(System.Drawing.Pens.Orange, BORDER, BORDER, 239, HEIGHT);
            // 
            // annotate the corners, since we know their coordinates
            // 
            this.DrawPoint(1, 1, System.Drawing.Color.Orange, g, LabelLocation.Bottom);
            // The inner frame spans pixels 45 to 284 across and 45 to 204 down. Camera (1, 1) maps
            // to (283, 203) near its bottom-right corner, and (238, 159) maps to (46, 45) near its
            // top-left corner.
            this.DrawPoint(238, HEIGHT, System.Drawing.Color.Orange, g, LabelLocation.Top);
            // Both values must be zero; if only one is zero, the box and points are still drawn.
            if ((this.x == 0) && (this.y == 0)) {
                // 
                // fill the area
                // 
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(64, 41, 0))) g.FillRectangle(brush, (BORDER + 1), (BORDER + 1), 238, 158);
                // Camera point (119, 69) maps to pixel (165, 135), and Top centres the message
                // horizontally just above it.
                this.DrawString("TARGET NOT VISIBLE!", 119, (BORDER + 24), g, LabelLocation.Top);
            }
            else {
                // The same interior fill as in the no-target case goes under the box and points.
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(64, 41, 0))) g.FillRectangle(brush, (BORDER + 1), (BORDER + 1), 238, 158);
                this.DrawBoundingBox(g);
                this.DrawPoint(this.x1, this.y1, System.Drawing.Color.OrangeRed, g, LabelLocation.Left);
                this.DrawPoint(this.x2, this.y2, System.Drawing.Color.OrangeRed, g, LabelLocation.Right);
                this.DrawPoint(this.x, this.y, System.Drawing.Color.OrangeRed, g, LabelLocation.Bottom);
            }
            g.Dispose();
        }

        /// <summary>
        /// Mirrors both axes around (284, 204), the inner frame's bottom-right corner, so larger x
        /// moves left and larger y moves up. For example, (10, 20) becomes (274, 184).
        /// </summary>
        private System.Drawing.Point TransformPoint(int x, int y) {
            System.Drawing.Point retVal = new System.Drawing.Point();
            retVal.X = 284 - x;
            retVal.Y = 204 - y;
            return retVal;
        }
        /// <summary>
        /// Which side of a point DrawString puts its label.
        /// </summary>
        private enum LabelLocation {
            Top,
            Bottom,
            Left,
            Right
        }
    }
}
