using System;
using System.Drawing;
using System.Windows.Forms;
using Controller;

namespace PelvaLix
{
	/// <summary>
	/// The simulator's main window: one ControlLoop, executed every controller scan, with both
	/// faceplates attached to its controller.
	/// </summary>
	public class MainForm : Form
	{
		private ControlLoop loop;
		private FacePlate facePlate;
		private Faceplate faceplate;
		private Timer timer;

		public MainForm()
		{
			loop = new ControlLoop();
			// The default process's PV rises with CO, which this code calls Direct acting.
			loop.Controller.ControlDirection = CtlDir.Direct;

			facePlate = new FacePlate();
			facePlate.Location = new Point(4, 4);
			facePlate.Controller = loop.Controller;
			faceplate = new Faceplate();
			faceplate.Location = new Point(facePlate.Right + 8, 4);
			faceplate.SourceController = loop.Controller;
			Controls.Add(facePlate);
			Controls.Add(faceplate);

			ClientSize = new Size(faceplate.Right + 4, Math.Max(facePlate.Bottom, faceplate.Bottom) + 4);
			Text = "PelvaLix";

			timer = new Timer();
			timer.Interval = (int)(loop.Controller.Tscan * 1000);
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			loop.Execute();
			// The Controller part's windows flag their changes; the auto-tuner flags while it is
			// in charge of the controller.
			if(loop.Controller.pidsetting)
			{
				loop.Controller.pidsetting = false;
				facePlate.UpdateAll();
			}
			facePlate.Enabled = !loop.Controller.pidtuning;
		}
	}
}
