using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controller
{
	/// <summary>
	/// A label that acts as a button. A sticky button stays pressed until its owner releases it;
	/// any other is shown pressed only while the mouse is held down. A view-only button shows a
	/// value and is never shown pressed.
	/// </summary>
	public class PseudoButton : Label
	{
		private bool pressed;
		private bool sticky;
		private bool viewOnly;

		public event EventHandler PressedChanged;

		public PseudoButton()
		{
			TextAlign = ContentAlignment.MiddleCenter;
			ShowColors();
		}

		public bool Pressed
		{
			get { return pressed; }
			set
			{
				if (value == pressed) return;
				pressed = value;
				ShowColors();
				if (PressedChanged != null)
					PressedChanged(this, EventArgs.Empty);
			}
		}

		public bool Sticky
		{
			get { return sticky; }
			set { sticky = value; }
		}

		public bool ViewOnly
		{
			get { return viewOnly; }
			set
			{
				viewOnly = value;
				if (viewOnly) Pressed = false;
				ShowColors();
			}
		}

		private void ShowColors()
		{
			BackColor = pressed ? SystemColors.Highlight : (viewOnly ? SystemColors.Control : SystemColors.Window);
			ForeColor = pressed ? SystemColors.HighlightText : SystemColors.ControlText;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!sticky && !viewOnly) Pressed = true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!sticky) Pressed = false;
		}
	}
}
