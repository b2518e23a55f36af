using System;
using System.Drawing;
using System.Windows.Forms;
using Dashboard81.DashboardControls81;
using Dashboard_FalconClient.DashboardControls_FalconClient;

namespace ControlsExample
{
    /// <summary>
    /// Hosts the four camera controls two by two. The first six command-line integers go to each
    /// one-target control, the next twenty-four to the client control; a missing value is 0.
    /// </summary>
    public class ExampleForm : Form
    {
        private FalconControl falconControl = new FalconControl();
        private LCARS_FalconControl lcarsFalconControl = new LCARS_FalconControl();
        private LCARS_CMUControl lcarsCMUControl = new LCARS_CMUControl();
        private FalconControl_Client falconControlClient = new FalconControl_Client();

        public ExampleForm(int[] v)
        {
            this.Text = "Camera controls";
            this.ClientSize = new Size(674, 514);
            this.Place(falconControl, 8, 8);
            this.Place(lcarsFalconControl, 345, 8);
            this.Place(lcarsCMUControl, 8, 265);
            this.Place(falconControlClient, 345, 265);

            falconControl.UpdateCameraOutput(v[0], v[1], v[2], v[3], v[4], v[5]);
            lcarsFalconControl.UpdateCameraOutput(v[0], v[1], v[2], v[3], v[4], v[5]);
            lcarsCMUControl.UpdateCameraOutput(v[0], v[1], v[2], v[3], v[4], v[5]);
            falconControlClient.UpdateCameraOutput(v[6], v[7], v[8], v[9], v[10], v[11], v[12], v[13],
                v[14], v[15], v[16], v[17], v[18], v[19], v[20], v[21], v[22], v[23], v[24], v[25],
                v[26], v[27], v[28], v[29]);
        }

        private void Place(Control control, int left, int top)
        {
            control.Location = new Point(left, top);
            control.Size = new Size(329, 249);
            this.Controls.Add(control);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            int[] v = new int[30];
            for (int i = 0; i < args.Length && i < v.Length; i++)
                v[i] = int.Parse(args[i]);
            Application.Run(new ExampleForm(v));
        }
    }
}
