// Stand-in for the maker's VelvoniaUtilities library, which can't be had: only the members that
// PelvaLix calls, written from their callers.
using System;
using System.Collections.Generic;

namespace VelvoniaUtilities
{
	/// <summary>
	/// Piecewise linear interpolation through the points added, flat beyond the end points.
	/// </summary>
	public class Interpolator
	{
		private List<double> xs = new List<double>();
		private List<double> ys = new List<double>();

		public void AddValues(double x, double y)
		{
			int i = 0;
			while (i < xs.Count && xs[i] < x)
				i++;
			xs.Insert(i, x);
			ys.Insert(i, y);
		}

		public double GetY(double x)
		{
			if (x <= xs[0])
				return ys[0];
			for (int i = 1; i < xs.Count; i++)
				if (x <= xs[i])
					return ys[i - 1] + (ys[i] - ys[i - 1]) * (x - xs[i - 1]) / (xs[i] - xs[i - 1]);
			return ys[xs.Count - 1];
		}
	}

	/// <summary>
	/// The lead-lag (Ratio·T·s + 1)/(T·s + 1), stepped once a scan. It is Ratio times the input
	/// plus (1 - Ratio) times a first-order lag of it: Ratio 1 passes the input through, 0 is a
	/// plain lag, a negative ratio first moves the wrong way, 1.2 overshoots by 20 %.
	/// </summary>
	public class LeadLagR
	{
		private double ratio = 1;
		private TimeSpan lagTime = TimeSpan.Zero;
		private TimeSpan scanTime = TimeSpan.FromSeconds(1);
		private double lag;

		public LeadLagR()
		{
		}

		public LeadLagR(double ratio, TimeSpan lagTime, TimeSpan scanTime)
		{
			this.ratio = ratio;
			this.lagTime = lagTime;
			this.scanTime = scanTime;
		}

		public double Ratio
		{
			get { return ratio; }
			set { ratio = value; }
		}

		public TimeSpan LagTime
		{
			get { return lagTime; }
			set { lagTime = value; }
		}

		public void Initialize(double value)
		{
			lag = value;
		}

		public double GetNextOutput(double input)
		{
			lag = NextLag(lag, input, lagTime, scanTime);
			return ratio * input + (1 - ratio) * lag;
		}

		/// <summary>
		/// One scan of a first-order lag; a zero time constant passes the input through.
		/// </summary>
		internal static double NextLag(double lag, double input, TimeSpan lagTime, TimeSpan scanTime)
		{
			if (lagTime <= TimeSpan.Zero)
				return input;
			return lag + (input - lag) * (1 - Math.Exp(-scanTime.TotalSeconds / lagTime.TotalSeconds));
		}
	}

	/// <summary>
	/// Gain·(LeadTime·s + 1)/(LagTime·s + 1), stepped by the scan time given with each input.
	/// </summary>
	public class LeadLag
	{
		private double gain = 1;
		private TimeSpan leadTime = TimeSpan.Zero;
		private TimeSpan lagTime = TimeSpan.Zero;
		private double lag;
		private double lastInput;

		public double Gain
		{
			get { return gain; }
			set { gain = value; }
		}

		public TimeSpan LeadTime
		{
			get { return leadTime; }
			set { leadTime = value; }
		}

		public TimeSpan LagTime
		{
			get { return lagTime; }
			set { lagTime = value; }
		}

		public void Initialize(double value)
		{
			lag = value;
			lastInput = value;
		}

		public double GetNextOutput(double input, TimeSpan scanTime)
		{
			double output;
			if (lagTime > TimeSpan.Zero)
			{
				// The lead over the lag is a ratio, as in LeadLagR.
				double ratio = leadTime.TotalSeconds / lagTime.TotalSeconds;
				lag = LeadLagR.NextLag(lag, input, lagTime, scanTime);
				output = ratio * input + (1 - ratio) * lag;
			}
			else
				// A lead alone adds the input's rate of change times the lead time.
				output = input + leadTime.TotalSeconds * (input - lastInput) / scanTime.TotalSeconds;
			lastInput = input;
			return gain * output;
		}
	}

	/// <summary>
	/// A first-in first-out queue of a fixed number of values.
	/// </summary>
	public class Fifo
	{
		private Queue<double> values = new Queue<double>();
		private int count;

		public Fifo(int count)
		{
			Count = count;
		}

		/// <summary>
		/// The number of values held. Growing repeats the oldest value (0 when empty); shrinking
		/// drops the oldest values.
		/// </summary>
		public int Count
		{
			get { return count; }
			set
			{
				count = value;
				while (values.Count > count)
					values.Dequeue();
				if (values.Count < count)
				{
					double oldest = values.Count > 0 ? values.Peek() : 0;
					List<double> grown = new List<double>();
					for (int i = values.Count; i < count; i++)
						grown.Add(oldest);
					grown.AddRange(values);
					values = new Queue<double>(grown);
				}
			}
		}

		public void Fill(double value)
		{
			values.Clear();
			for (int i = 0; i < count; i++)
				values.Enqueue(value);
		}

		/// <summary>
		/// Pushes a new value in and returns the oldest value, which it pushes out.
		/// </summary>
		public double Shift(double value)
		{
			values.Enqueue(value);
			return values.Dequeue();
		}

		/// <summary>
		/// The oldest value still held.
		/// </summary>
		public double ReadNextValue()
		{
			return values.Peek();
		}
	}
}
