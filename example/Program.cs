using System;
using System.Windows.Forms;
using PelvaLix;

namespace Example
{
    /// <summary>
    /// Runs a control loop on a timer and shows its controller's face plate until it is closed.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ControlLoop loop = new ControlLoop();
            loop.Controller.Reset(50, 50, 50);
            loop.Controller.Mode = Mode.Automatic;

            // Tscan is in minutes.
            Timer timer = new Timer();
            timer.Interval = (int)(loop.Controller.Tscan * 60000);
            timer.Tick += delegate { loop.Execute(); };
            timer.Start();

            new FacePlateForm(loop.Controller).ShowDialog();
        }
    }
}
