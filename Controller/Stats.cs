using System;

namespace Controller
{
	/// <summary>
	/// Statistics over an array of samples.
	/// </summary>
	public static class Stats
	{
		public static double Mean(double[] data)
		{
			double sum = 0;
			foreach (double d in data)
				sum += d;
			return sum / data.Length;
		}

		/// <summary>
		/// The sample standard deviation; 0 for fewer than two samples.
		/// </summary>
		public static double StdDev(double[] data)
		{
			if (data.Length < 2) return 0;
			double mean = Mean(data);
			double sum = 0;
			foreach (double d in data)
				sum += (d - mean) * (d - mean);
			return Math.Sqrt(sum / (data.Length - 1));
		}

		/// <summary>
		/// The maximum less the minimum.
		/// </summary>
		public static double Span(double[] data)
		{
			return Maximum(data) - Minimum(data);
		}

		public static double Maximum(double[] data)
		{
			double max = double.NegativeInfinity;
			foreach (double d in data)
				max = Math.Max(max, d);
			return max;
		}

		public static double Minimum(double[] data)
		{
			double min = double.PositiveInfinity;
			foreach (double d in data)
				min = Math.Min(min, d);
			return min;
		}
	}
}
