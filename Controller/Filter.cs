using System;

namespace Controller
{
	/// <summary>
	/// A first-order lag. Each step moves the output toward the input by a fraction 1 -
	/// exp(-Δt/tf).
	/// </summary>
	public class Filter
	{
		// First order lag filter for signals.
		//	Q/(tf*s + 1)
		private double tf;
		private double tscan;
		private double output;

		/// <summary>
		/// Constructs new filter with tf = 0 and tscan = 1;
		/// </summary>
		public Filter()
		{
			tf = 0;
			tscan = 1;
			output = 0;
		}


		/// <summary>
		/// Constructs new filter with specified filter time constant and sampling time(ts must be >0).
		/// </summary>
		public Filter(double tf, double tscan)
		{
			this.tf = tf;
			this.tscan = tscan;
			// The output starts at 0 until Initialize is called with a real value.
			Initialize(0);
		}


		/// <summary>
		/// Initializes filter to specified value.
		/// </summary>
		public void Initialize(double initVal)
		{
			output = initVal;
		}


		/// <summary>
		/// Returns the next output with given input.
		/// </summary>
		public double GetNextOutput(double input)
		{
			// Converts the scan from seconds to minutes, so it matches tf, which is in minutes.
			double mins = tscan / 60; // Time must be converted from seconds to minutes for consistent units.
			double dy = input - output;

			// With tf 0, -mins/tf is negative infinity and Math.Exp returns 0, so the output equals
			// the input and no filtering happens. With tf 1 min and a 1 s scan, each step covers
			// about 1.65% of the gap.
			output += dy * (1 - Math.Exp(-mins / tf));
			return output;
		}

		/// <summary>
		/// Filter time constant in units of minutes (default = 0, no filtering).
		/// </summary>
		public double Tf 
		{
			get {return tf;}
			// Negative time constants are ignored.
			set {if (value >= 0) tf = value;}
		}

		/// <summary>
		/// Sample time in seconds (required>0).
		/// </summary>
		public double Tscan 
		{
			get {return tscan;}
			// A scan that is zero or negative is ignored, which keeps mins positive.
			set {if (value > 0) tscan = value;}
		}

		/// <summary>
		/// Latest filtered value.
		/// </summary>
		public double Output { get {return output;} }
	}
}
