using System.Drawing;
using System.Windows.Forms;

namespace Controller
{
	/// <summary>
	/// Lists the auto-tuner's diagnostics. Closing only hides it, so it can be shown again.
	/// </summary>
	public class DetailsForm : Form
	{
		private TextBox linesBox;

		public DetailsForm()
		{
			linesBox = new TextBox();
			linesBox.Multiline = true;
			linesBox.ReadOnly = true;
			linesBox.ScrollBars = ScrollBars.Both;
			linesBox.WordWrap = false;
			linesBox.Dock = DockStyle.Fill;
			Controls.Add(linesBox);
			ClientSize = new Size(520, 360);
			ShowInTaskbar = false;
			FormClosing += new FormClosingEventHandler(DetailsForm_FormClosing);
		}

		public string[] Lines
		{
			get { return linesBox.Lines; }
			set { linesBox.Lines = value; }
		}

		private void DetailsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Hidden instead of closed, as ConfigForm is, so the same instance can be shown again.
			Hide();
			e.Cancel = true;
		}
	}
}
