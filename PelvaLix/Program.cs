using System;
using System.Windows.Forms;

namespace PelvaLix
{
	/// <summary>
	/// Starts the simulator's main window.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
