// Stand-in for the maker's VelvoniaUserControls library, which can't be had: only the members and
// enum values that the PelvaLix FacePlate uses, written from their callers.
using System.Drawing;
using System.Windows.Forms;

namespace VelvoniaUserControls
{
	public enum BorderStyles
	{
		Single
	}

	public enum Orientations
	{
		Vertical
	}

	public enum Styles
	{
		Continuous
	}

	/// <summary>
	/// A vertical progress bar in a chosen colour, filled from the bottom up to Value.
	/// </summary>
	public class CustomProgressBar : UserControl
	{
		private Color color = Color.RoyalBlue;
		private int minimum;
		private int maximum = 100;
		private int value;

		public CustomProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public Color Color { get { return color; } set { color = value; Invalidate(); } }
		public int Minimum { get { return minimum; } set { minimum = value; Invalidate(); } }
		public int Maximum { get { return maximum; } set { maximum = value; Invalidate(); } }
		public int Step { get; set; }
		public Orientations Orientation { get; set; }
		public Styles Style { get; set; }
		public new BorderStyles BorderStyle { get; set; }

		/// <summary>
		/// Kept within Minimum..Maximum.
		/// </summary>
		public int Value
		{
			get { return value; }
			set
			{
				this.value = System.Math.Max(minimum, System.Math.Min(maximum, value));
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int span = maximum - minimum;
			int height = span <= 0 ? 0 : (int)((long)(Height - 2) * (value - minimum) / span);
			using (Brush b = new SolidBrush(color))
				e.Graphics.FillRectangle(b, 1, Height - 1 - height, Width - 2, height);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}
	}

	/// <summary>
	/// A graduated scale drawn beside a bar: a tick every 10 % of its height, longer at the ends and
	/// the middle.
	/// </summary>
	public class GradeScale : UserControl
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i <= 10; i++)
			{
				int y = (int)((Height - 1) * (1 - i / 10.0));
				int length = (i % 5 == 0) ? Width : Width / 2;
				e.Graphics.DrawLine(SystemPens.ControlText, Width - length, y, Width - 1, y);
			}
		}
	}
}
