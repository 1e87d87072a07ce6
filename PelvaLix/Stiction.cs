using System;


namespace PelvaLix
{
	/// <summary>
	/// This subclass supports PROGRAM ONLY and is not displayed to user.
	/// </summary>
	public class Stiction
	{
		double stuckAt;
		double stiction;

		public Stiction(double percentStiction)
		{
			stiction = percentStiction;
			stuckAt = 0;
		}

		public double GetActualValue(double testValue)
		{
			// The output holds until the input departs from the held value by more than the
			// stiction band, then jumps all the way to the input.
			if(Math.Abs(testValue - stuckAt) > stiction)
				stuckAt = testValue;
			return stuckAt;
		}
		
		public double PercentStiction
		{
			get{return stiction;}
			set{stiction = value;}
		}
	}
}
