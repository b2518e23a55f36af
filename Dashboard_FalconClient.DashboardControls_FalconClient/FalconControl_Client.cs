/*
 * A fixed-size WinForms panel that plots up to twelve coloured points, two sets of red, orange,
 * yellow, green, blue and purple, inside a frame. UpdateCameraOutput stores the latest coordinates
 * and redraws. The constructor and the Paint handler also redraw by calling PaintControl, which
 * draws straight onto a Graphics from CreateGraphics. TransformPoint maps every coordinate into
 * pixels, so markers and labels share one mirrored mapping. When all twenty-four coordinates are
 * zero, a hatched "TARGETS NOT VISIBLE!" panel is shown instead of the points.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dashboard_FalconClient.DashboardControls_FalconClient
{
    public class FalconControl_Client : System.Windows.Forms.UserControl
    {
        private const int BORDER = 45;
        private enum LabelLocation { Top, Bottom, Left, Right };
        private System.ComponentModel.Container components = null;
        private const int HEIGHT = 159;
        /// <summary>
        /// Created in the constructor; DrawString uses it both to measure and to draw labels, so
        /// the offsets match the drawn text.
        /// </summary>
        private System.Drawing.Font labelFont;
        private const int WIDTH = 249;
        /// <summary>
        /// First set of six points, one X/Y pair per colour, in the input coordinates that
        /// TransformPoint mirrors; zero pairs take part in the all-zero test in PaintControl.
        /// </summary>
        private int rX;
        private int rY;
        private int oX;
        private int oY;
        private int yX;
        private int yY;
        private int gX;
        private int gY;
        private int bX;
        private int bY;
        private int pX;
        private int pY;
        /// <summary>
        /// Second set of six points, drawn in the same colours as the first set, so same-coloured
        /// markers are told apart only by their labels.
        /// </summary>
        private int r1X;
        private int r1Y;
        private int o1X;
        private int o1Y;
        private int y1X;
        private int y1Y;
        private int g1X;
        private int g1Y;
        private int b1X;
        private int b1Y;
        private int p1X;
        private int p1Y;

        public FalconControl_Client()
        {
            // Required for Win Form Designer support
            //
            components = null;

            // Sets the size to 344 by 272, which the Width and Height assignments below then
            // replace with 249 by 159.
            InitializeComponent();

            // Set up our output parameters
            //
            rX = 0;
            rY = 0;
            oX = 0;
            oY = 0;
            yX = 0;
            yY = 0;
            gX = 0;
            gY = 0;
            bX = 0;
            bY = 0;
            pX = 0;
            pY = 0;
            r1X = 0;
            r1Y = 0;
            o1X = 0;
            o1Y = 0;
            y1X = 0;
            y1Y = 0;
            g1X = 0;
            g1Y = 0;
            b1X = 0;
            b1Y = 0;
            p1X = 0;
            p1Y = 0;

            labelFont = new Font("MS Sans Serif", 8.0f);
            Width = WIDTH;
            Height = HEIGHT;

            // Paint our control
            //
            PaintControl();

            // Register our onpaint event
            //
            this.Paint += new PaintEventHandler(Handle_OnPaint);
            // Attached after the initial size is set, so only later resizes reach the handler,
            // which then sets the size to 329 by 249.
            this.Resize += new EventHandler(Handle_OnResize);
        }

        private void DrawBoundingBox(System.Drawing.Graphics g)
        {
        }

        private void DrawPoint(int x, int y, Color c, System.Drawing.Graphics g, LabelLocation loc)
        {
            // The label is built from the raw input values, not from the transformed pixel
            // position.
            Point p = this.TransformPoint(x, y);
            string s = x.ToString() + "," + y.ToString();

            // A 6 by 6 square centred on the mapped pixel.
            using (SolidBrush brush = new SolidBrush(c)) g.FillRectangle(brush, p.X - 3, p.Y - 3, 6, 6);
            this.DrawString(s, x, y, g, loc);
        }

        private void DrawString(string s, int x, int y, System.Drawing.Graphics g, LabelLocation loc)
        {
            // Find the length of our string
            //
            SizeF size = g.MeasureString(s, labelFont);

            // Draw this string at the x, y location
            // specified relative to the control coordinate
            // system
            //
            Point p = this.TransformPoint(x, y);
            PointF f = new PointF(p.X, p.Y);

            // Each case keeps a 6-pixel gap from the point; for example, Top centres the text
            // horizontally and puts its bottom edge 6 pixels above the point.
            switch (loc)
            {
                case LabelLocation.Top:
                    f.X -= (size.Width / 2);
                    f.Y -= (size.Height + 6);
                    break;
                case LabelLocation.Bottom:
                    f.X -= (size.Width / 2);
                    f.Y += 6;
                    break;
                case LabelLocation.Left:
                    f.X -= (size.Width + 6);
                    f.Y -= (size.Height / 2);
                    break;
                case LabelLocation.Right:
                    f.X += 6;
                    f.Y -= (size.Height / 2);
                    break;
            }

            g.DrawString(s, labelFont, Brushes.Black, f);
        }

        private void Handle_OnPaint(object sender, PaintEventArgs e)
        {
            PaintControl();
        }

        private void Handle_OnResize(object sender, EventArgs e)
        {
            Width = 329;
            Height = 249;
        }

        private void InitializeComponent()
        {
            this.Name = "Camera Control";
            this.Size = new System.Drawing.Size(344, 272);
        }

        private void PaintControl()
        {
            // Draws outside the Paint event's own Graphics, so this also works when called from
            // UpdateCameraOutput or the constructor.
            Graphics g = this.CreateGraphics();

            g.Clear(Color.White);

            int width = 328;
            int height = 248;

            g.DrawRectangle(Pens.Black, 0, 0, width, height);
            // The inner frame spans pixels 91..243 by 62..182, which TransformPoint maps to inputs
            // 1..153 by 2..122.
            g.DrawRectangle(Pens.Black, 91, 62, 152, 120);

            // Reference markers at the two corners of the input range: (1,1) lands at pixel
            // (243,183), bottom right, and (152,120) at (92,64), top left.
            DrawPoint(1, 1, Color.Black, g, LabelLocation.Bottom);
            DrawPoint(152, 120, Color.Black, g, LabelLocation.Top);

            // Only when every one of the twenty-four coordinates is zero does the no-target panel
            // replace the points.
            if (rX == 0 &&
                rY == 0 &&
                r1X == 0 &&
                r1Y == 0 &&
                oX == 0 &&
                oY == 0 &&
                o1X == 0 &&
                o1Y == 0 &&
                yX == 0 &&
                yY == 0 &&
                y1X == 0 &&
                y1Y == 0 &&
                gX == 0 &&
                gY == 0 &&
                g1X == 0 &&
                g1Y == 0 &&
                bX == 0 &&
                bY == 0 &&
                b1X == 0 &&
                b1Y == 0 &&
                pX == 0 &&
                pY == 0 &&
                p1X == 0 &&
                p1Y == 0)
            {
                HatchBrush b = new HatchBrush(HatchStyle.BackwardDiagonal, Color.LightGray, Color.White);
                // Fills the inner frame inset by 5 pixels on each side.
                g.FillRectangle(b, 96, 67, 142, 110);
                b.Dispose();
                // Input (74,50) maps to pixel (170,134); with Top the message is centred above
                // that spot.
                this.DrawString("TARGETS NOT VISIBLE!", 74, 50, g, LabelLocation.Top);
            }
            else
            {
                // A point is skipped when its X is 152 or its Y is 120, since the test needs both
                // to differ; a point at (0,0) is still drawn here, at pixel (244,184).
                if (rX != 152 && rY != 120) DrawPoint(rX, rY, Color.Red, g, LabelLocation.Bottom);
                if (oX != 152 && oY != 120) DrawPoint(oX, oY, Color.Orange, g, LabelLocation.Bottom);
                if (yX != 152 && yY != 120) DrawPoint(yX, yY, Color.Yellow, g, LabelLocation.Bottom);
                if (gX != 152 && gY != 120) DrawPoint(gX, gY, Color.Green, g, LabelLocation.Bottom);
                if (bX != 152 && bY != 120) DrawPoint(bX, bY, Color.Blue, g, LabelLocation.Bottom);
                if (pX != 152 && pY != 120) DrawPoint(pX, pY, Color.Purple, g, LabelLocation.Bottom);

                if (r1X != 152 && r1Y != 120) DrawPoint(r1X, r1Y, Color.Red, g, LabelLocation.Bottom);
                if (o1X != 152 && o1Y != 120) DrawPoint(o1X, o1Y, Color.Orange, g, LabelLocation.Bottom);
                if (y1X != 152 && y1Y != 120) DrawPoint(y1X, y1Y, Color.Yellow, g, LabelLocation.Bottom);
                if (g1X != 152 && g1Y != 120) DrawPoint(g1X, g1Y, Color.Green, g, LabelLocation.Bottom);
                if (b1X != 152 && b1Y != 120) DrawPoint(b1X, b1Y, Color.Blue, g, LabelLocation.Bottom);
                if (p1X != 152 && p1Y != 120) DrawPoint(p1X, p1Y, Color.Purple, g, LabelLocation.Bottom);
            }
            g.Dispose();
        }

        private System.Drawing.Point TransformPoint(int x, int y)
        {
            Point p = new Point();

            // Mirrors both axes, so larger inputs move left and up; checked arithmetic throws
            // OverflowException instead of wrapping for extreme values such as int.MinValue.
            p.X = checked(244 - x);
            p.Y = checked(184 - y);

            return p;
        }

        public void UpdateCameraOutput(
            int rX, int rY,
            int oX, int oY,
            int yX, int yY,
            int gX, int gY,
            int bX, int bY,
            int pX, int pY,
            int r1X, int r1Y,
            int o1X, int o1Y,
            int y1X, int y1Y,
            int g1X, int g1Y,
            int b1X, int b1Y,
            int p1X, int p1Y)
        {
            // If all twenty-four values match the stored ones, it returns without repainting, so
            // repeated identical updates cost nothing.
            if (this.rX == rX && this.rY == rY &&
                this.r1X == r1X && this.r1Y == r1Y &&
                this.gX == gX && this.gY == gY &&
                this.g1X == g1X && this.g1Y == g1Y &&
                this.bX == bX && this.bY == bY &&
                this.b1X == b1X && this.b1Y == b1Y &&
                this.o1X == o1X && this.o1Y == o1Y &&
                this.y1X == y1X && this.y1Y == y1Y &&
                this.p1X == p1X && this.p1Y == p1Y &&
                this.oX == oX && this.oY == oY &&
                this.yX == yX && this.yY == yY &&
                this.pX == pX && this.pY == pY) return;

            this.rX = rX;
            this.rY = rY;
            this.oX = oX;
            this.oY = oY;
            this.yX = yX;
            this.yY = yY;
            this.gX = gX;
            this.gY = gY;
            this.bX = bX;
            this.bY = bY;
            this.pX = pX;
            this.pY = pY;
            this.r1X = r1X;
            this.r1Y = r1Y;
            this.o1X = o1X;
            this.o1Y = o1Y;
            this.y1X = y1X;
            this.y1Y = y1Y;
            this.g1X = g1X;
            this.g1Y = g1Y;
            this.b1X = b1X;
            this.b1Y = b1Y;
            this.p1X = p1X;
            this.p1Y = p1Y;

            // Redraws at once with the new values instead of waiting for a Paint event.
            PaintControl();
        }
    }
}
