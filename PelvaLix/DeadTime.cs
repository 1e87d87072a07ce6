using System;
using VelvoniaUtilities;

namespace PelvaLix
{
	/// <summary>
	/// This subclass is primarily intended to be called from
	/// the ProcessLimits class.
	/// </summary>
	public class DeadTime
	{
		Fifo fifo;
		double overFrac;
		
		TimeSpan samplingInterval =
			TimeSpan.FromSeconds(1);
		TimeSpan duration =
			TimeSpan.Zero;
		
		/// <summary>
		/// Sets the easily stored variables from arguments.
		/// </summary>
		public DeadTime()
		{
			SetFifo();
		}
		
		/// <summary>
		/// Sets the easily stored variables from arguments.
		/// </summary>
		/// <param name="samplingInterval">Scan rate of the simulation.</param>
		/// <param name="duration">Duration of the deadtime.</param>
		public DeadTime(TimeSpan duration, TimeSpan samplingInterval)
		{
			this.duration = duration;
			this.samplingInterval = samplingInterval;
			SetFifo();
		}
		
		/// <summary>
		/// This internal procedure determines the number of elements
		/// in the FIFO as well as the fraction of the last element to be
		/// include as on overlap.
		/// </summary>
		private void SetFifo()
		{
			// Calculate the number of NET samples in the dead time
			long numNetSamples = duration.Ticks/SamplingInterval.Ticks;
			// How much time is left over (not lass than 0, ie, deadTime > sampling time)
			TimeSpan deltaT = duration - (new TimeSpan(numNetSamples * SamplingInterval.Ticks));
			// What fraction of that time in comparison with the scan time?
            overFrac = deltaT.TotalSeconds/SamplingInterval.TotalSeconds;
            // If fifo not null simply update settings
            if(fifo == null) fifo = new Fifo(0);
			// One extra element holds the partial sample used for interpolation, so the count is
			// at least 1 even with zero duration.
			fifo.Count = (int) numNetSamples + 1;
		}
		
		/// <summary>
		/// Sets initial value of process before shifting commences.
		/// That is, all elements in the FIFO are set to the same value.
		/// </summary>
		/// <param name="initVal">Initial value of the process.</param>
		public void Initialize(double initVal)
		{
			fifo.Fill(initVal);
		}
		
		/// <summary>
		/// Stores newest value and clocks out oldest value.
		/// </summary>
		/// <param name="nextIn">Newest value to enter the FIFO of the process.</param>
		/// <returns>An interpolated value based on the time represented in the overlap.</returns>
		public double Shift(double nextIn)
		{
			double shifted = fifo.Shift(nextIn);
			double next = fifo.ReadNextValue();
			double delta = shifted - next;
			// Linear blend between the two oldest values, weighted by the leftover fraction of a
			// scan.
			return next + overFrac * delta;
		}
		
		// Properties
				
		/// <summary>
		/// Determines the number of elements in the FIFO for a given sampling rate.
		/// </summary>
		public TimeSpan SamplingInterval
		{
			get{return samplingInterval;}
			set
			{
				if(value<=TimeSpan.Zero)throw new Exception("Sampling interval must be greater than zero.");
				else
				{samplingInterval=value;SetFifo();}
			}
		}
		
		/// <summary>
		/// Determines the number of elements in the FIFO.
		/// </summary>
		public TimeSpan Duration
		{
			get{return duration;}
			// Negative durations are clamped to zero rather than rejected.
			set{duration = value<TimeSpan.Zero ? TimeSpan.Zero : value;SetFifo();}
		}
	}
}
