/*
 * Draws a value on a vertical WinForms control, with Minimum at the bottom and Maximum at the top,
 * as a filled bar, a triangular pointer, a set of pointers or tick marks alone. Every property
 * setter stores its value and calls Invalidate, so any change repaints the control. OnPaint draws
 * the optional scale first, then shifts the drawing area to the right of it. It then draws the
 * chosen indicator and the optional text. All vertical positions come from ToY, which clamps
 * values outside the range to the edges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controller
{
	/// <summary>
	/// A vertical indicator of the faceplate: a bar filled up to Value, a pointer at Value, one
	/// pointer per trigger of PointerArray (NaN = no pointer), or a graduated scale alone.
	/// </summary>
	public class Indicator : UserControl
	{
		private string barText = "";
		private Color color = Color.DodgerBlue;
		private PoiterDirection direction;
		private Color gradColor = SystemColors.ControlText;
		private GradScale gradscale;
		private double minimum;
		private double maximum = 100;
		private double[] pointerArray = new double[0];
		private int pointerWidth = 10;
		private Color textColor = SystemColors.ControlText;
		private TextPosition textPosition;
		private IndicatorType type;
		private double val;

		public Indicator()
		{
			// OnPaint does all the drawing, buffered, and the whole control is redrawn on resize
			// because every position depends on Height.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public string BarText { get { return barText; } set { barText = value; Invalidate(); } }
		public Color Color { get { return color; } set { color = value; Invalidate(); } }
		public PoiterDirection Direction { get { return direction; } set { direction = value; Invalidate(); } }
		public Color GradColor { get { return gradColor; } set { gradColor = value; Invalidate(); } }
		public GradScale Gradscale { get { return gradscale; } set { gradscale = value; Invalidate(); } }
		public double Minimum { get { return minimum; } set { minimum = value; Invalidate(); } }
		public double Maximum { get { return maximum; } set { maximum = value; Invalidate(); } }
		/// <summary>
		/// A null array becomes an empty one, so the foreach in OnPaint never meets null.
		/// </summary>
		public double[] PointerArray { get { return pointerArray; } set { pointerArray = value ?? new double[0]; Invalidate(); } }
		public int PointerWidth { get { return pointerWidth; } set { pointerWidth = value; Invalidate(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; Invalidate(); } }
		public TextPosition TextPosition { get { return textPosition; } set { textPosition = value; Invalidate(); } }
		public IndicatorType Type { get { return type; } set { type = value; Invalidate(); } }
		public double Value { get { return val; } set { val = value; Invalidate(); } }

		/// <summary>
		/// The y pixel of a value, Minimum at the bottom and Maximum at the top, kept inside the
		/// control.
		/// </summary>
		private int ToY(double v)
		{
			double span = maximum - minimum;
			// When Minimum equals Maximum, every value maps to the bottom instead of dividing by
			// zero.
			double fraction = span == 0 ? 0 : (v - minimum) / span;
			fraction = Math.Max(0, Math.Min(1, fraction));
			// With Minimum 0, Maximum 100 and Height 101, the value 25 gives fraction 0.25 and y =
			// 100 * 0.75 = 75. The value 150 clamps to 1 and gives y 0.
			return (int)Math.Round((Height - 1) * (1 - fraction));
		}

		private void DrawPointer(Graphics g, double v, int left, int right)
		{
			int y = ToY(v);
			int half = pointerWidth / 2;
			int tip = direction == PoiterDirection.Right ? right : left;
			// With width 10 and Right, the tip sits on the right edge and the base 10 pixels back,
			// spanning y-5 to y+5. An odd width loses a pixel to integer division.
			int back = direction == PoiterDirection.Right ? right - pointerWidth : left + pointerWidth;
			Point[] points = { new Point(tip, y), new Point(back, y - half), new Point(back, y + half) };
			using (Brush b = new SolidBrush(color))
				g.FillPolygon(b, points);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int left = 0;
			int right = Width - 1;

			// A scale is drawn for a Left scale or for the GradScale type. That type uses the full
			// width, and the others use a quarter of it, at least 4 pixels.
			if (gradscale == GradScale.Left || type == IndicatorType.GradScale)
			{
				// Ticks every 10 % of the range, the ends and the middle drawn longer.
				int scaleWidth = type == IndicatorType.GradScale ? Width : Math.Max(4, Width / 4);
				using (Pen p = new Pen(gradColor))
				{
					for (int i = 0; i <= 10; i++)
					{
						int y = ToY(minimum + (maximum - minimum) * i / 10);
						// Ticks 0, 5 and 10 (the ends and the middle) get the full length. The
						// others get half, and all are aligned to the scale's right edge.
						int length = (i % 5 == 0) ? scaleWidth : scaleWidth / 2;
						g.DrawLine(p, scaleWidth - length, y, scaleWidth - 1, y);
					}
				}
				// One pixel of gap keeps the bar and pointers off the scale. The GradScale type
				// has no case below, so only the scale and text are drawn.
				left = scaleWidth + 1;
			}

			switch (type)
			{
				case IndicatorType.Bar:
					using (Brush b = new SolidBrush(color))
						g.FillRectangle(b, left, ToY(val), right - left + 1, Height - ToY(val));
					g.DrawRectangle(SystemPens.ControlDark, left, 0, right - left, Height - 1);
					break;
				case IndicatorType.Pointer:
					DrawPointer(g, val, left, right);
					break;
				case IndicatorType.PointerArray:
					foreach (double v in pointerArray)
						if (!double.IsNaN(v))
							DrawPointer(g, v, left, right);
					break;
			}

			if (textPosition == TextPosition.None || string.IsNullOrEmpty(barText))
				return;
			SizeF size = g.MeasureString(barText, Font);
			float textY;
			if (textPosition == TextPosition.Top)
				textY = 0;
			else if (textPosition == TextPosition.Bottom)
				textY = Height - size.Height;
			else
				// Floating: just above the value's level, kept inside the control.
				textY = Math.Max(0, Math.Min(Height - size.Height, ToY(val) - size.Height));
			using (Brush b = new SolidBrush(textColor))
				g.DrawString(barText, Font, b, left + (right - left - size.Width) / 2, textY);
		}
	}

	#region "Перечисления"
	public enum TextPosition : int
	{
		None,
		Bottom,
		Top,
		Floating
	}

	public enum GradScale : int
	{
		None,
		Left
	}

	public enum PoiterDirection : int
	{
		Left,
		Right
	}

	public enum IndicatorType : int
	{
		Bar,
		GradScale,
		Pointer,
		PointerArray
	}
	#endregion

	#region "Делегаты для обращения к контролам на экране из внешнего потока"
	public delegate void UpdateStatusCallBack ();
	#endregion
}
