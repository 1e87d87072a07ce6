namespace PelvaLix
{
	/// <summary>
	/// This subclass is primarily intended to be called from
	/// the AOFpelvaLix class.
	/// </summary>
	public class Deadband
	{
		double actualPosition;

		double backlash;
		
		/// <summary>
		/// Constructor identifies the backlash and sets
		/// the actual position to zero.
		/// </summary>
		/// <param name="percentBacklash"></param>
		public Deadband(double percentBacklash)
		{
			backlash = percentBacklash;
			actualPosition = 0;
		}

		/// <summary>
		/// Calculates the position of the actual valve position; 
		/// it implements the deadband.
		/// </summary>
		/// <param name="setPoint">The controller output.</param>
		/// <returns>The actual valve position.</returns>
		public double GetActualValue(double setPoint)
		{
			// The output stays put until the input moves more than half the backlash away; it then
			// follows at half the backlash behind. E.g. backlash 2, position 0, input 3 gives 2.
			if(setPoint > actualPosition + backlash/2)
				actualPosition = setPoint - backlash/2;
			if(setPoint < actualPosition - backlash/2)
				actualPosition = setPoint + backlash/2;
			return actualPosition;
		}
		
		/// <summary>
		/// Gets/sets the percent deadband. 100 means that the deadband is 100%.
		/// </summary>
		public double PercentBacklash
		{
			get{return backlash;}
			set{backlash = value;}
		}
	}
}
