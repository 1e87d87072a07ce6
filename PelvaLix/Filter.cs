using System;

namespace PelvaLix
{
	/// <summary>
	/// Represents a filter that can be used on up to 2 CVs and a PV.
	/// </summary>
	public class Filter
	{
		TimeSpan tf;
		TimeSpan tscan;
		double output;
		
		/// <summary>
		/// Default constructor.
		/// Sets Tf to zero and Tscan to one second.
		/// </summary>
		public Filter()
		{
			this.tf = TimeSpan.Zero;
			this.tscan = TimeSpan.FromSeconds(1);
			this.output = 0;
		}
		
		/// <summary>
		/// Constructor identifies the filter's time constant
		/// and the scan rate used to compute the filter.
		/// </summary>
		/// <param name="Tf">The filter's time constant.</param>
		/// <param name="Tscan">The filter's scan rate.</param>
		public Filter(TimeSpan tf, TimeSpan tscan)
		{
			this.tf = tf;
			this.tscan = tscan;
			Initialize(0);
		}
		
		/// <summary>
		/// Initializes the filter with an initial value.
		/// </summary>
		/// <param name="initVal">The filter's initial value.</param>
		public void Initialize(double initVal)
		{
			output = initVal;
		}
		
		/// <summary>
		/// Gets the next Filter output.
		/// </summary>
		/// <param name="input">New input to the filter.</param>
		/// <returns></returns>
		public double GetNextOutput(double input)
		{
			// The exact discrete first-order lag: each scan closes the fraction 1-exp(-dt/Tf) of
			// the gap; dt 1 s, Tf 1 s closes about 63%.
			double delt_t = tscan.TotalSeconds;
			double Tf = tf.TotalSeconds;
			double error = input - output;
			// A zero Tf makes the exponent negative infinity, so the output jumps straight to the
			// input; a zero Tscan with zero Tf gives NaN.
			output = output + error * (1 - Math.Exp(-delt_t / Tf));
			return output;
		}
		
		/// <summary>
		/// Time constant of the filter.
		/// </summary>
		public TimeSpan Tf
		{
			get{return tf;}
			// Negative values are silently ignored and the previous setting kept.
			set{if(value>=TimeSpan.Zero)tf=value;}
		}
		
		/// <summary>
		/// Scan rate of the filter.
		/// </summary>
		public TimeSpan Tscan
		{
			get{return tscan;}
			set{if(value>=TimeSpan.Zero)tscan=value;}
		}
		
		/// <summary>
		/// Current output value of the filter.
		/// </summary>
		public double Output
		{
			get{return output;}
		}
	}
}
