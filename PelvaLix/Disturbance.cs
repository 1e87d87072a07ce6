using System;
using Controller;

namespace PelvaLix
{
	/// <summary>
	/// A random load disturbance in flow units, added to the valve's flow each cycle.
	/// </summary>
	public class Disturbance
	{
		double magnitude;

		/// <summary>
		/// The size of the disturbance in flow units; draws stay within half of it either way. The
		/// default is 0, no disturbance.
		/// </summary>
		public double Magnitude
		{
			get{return magnitude;}
			set{magnitude = Math.Abs(value);}
		}

		/// <summary>
		/// Draws the next disturbance as Process draws its noise: Gaussian with a standard
		/// deviation of Magnitude/5, redrawn until it lies within half of Magnitude each way.
		/// </summary>
		public double GetDisturbance()
		{
			double draw;
			do
			{
				draw = Utils.RandGauss(0, magnitude/5);
			}
				while(draw > magnitude/2 || draw < -magnitude/2);
			return draw;
		}
	}
}
