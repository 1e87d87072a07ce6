using System;
using System.Collections;

namespace PelvaLix
{
    /// <summary>
    /// This class is primarily intended to be called from
    /// the Feedforward class.
    /// </summary>
    public class DeadSamples
    {
		ArrayList samples;
		int deadSamples;

		/// <summary>
		/// Constructor identifies the number of dead samples.
		/// </summary>
		/// <param name="deadSamples"></param>
		public DeadSamples(int deadSamples)
		{
			if(deadSamples < 0)
				throw new Exception("DeadSamples constructor: Samples in Dead Time cannot be less than zero.");
			DeadSampleCount = deadSamples;
			samples = new ArrayList();
		}

		/// <summary>
		/// This is a FIFO algorithm. 
		/// </summary>
		/// <param name="newSample">new value coming from the FFW</param>
		/// <returns>old value going out of the FFW</returns>
		public double FiFo(double newSample)
		{
			samples.Add(newSample);
			// The oldest value is read after the new one is added, so with zero dead samples the
			// input comes straight back.
			double oldSample = (double) samples[0];
			// Trimming to the dead-sample count means a count of n delays the output by n scans
			// once the list has filled.
			while(samples.Count > deadSamples)
				samples.RemoveAt(0);
			return oldSample;
		}
		
        /// <summary>
        /// The number of scans delayed.
        /// </summary>
		public int DeadSampleCount
		{
			get{return deadSamples;}
			set
			{
				if(value < 0)
					throw new Exception("Dead Time cannot be less than zero");
				deadSamples = value;
			}
		}
    }
}
