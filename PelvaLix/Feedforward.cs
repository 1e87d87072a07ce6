using System;
using VelvoniaUtilities; // For Fifos and Lead-Lag

namespace PelvaLix
{
    public class Feedforward
    {
		// Total delay including dead time and any FIRST ORDER LAG emulation.
		// If real process must be delayed simulate with ProcessDeadTime.
		TimeSpan delay;
		
		// Time between subsequent scans.
        TimeSpan tscan;

        double inMin=0, inMax=100; // Input (CV)
        double outMin=0, outMax=100; // Output (FFW)
        
        DeadSamples deadSamples; // FIFO for input delays.
        LeadLag leadLag; // Lead-lag for input dynamics.

        /// <summary>
        /// Constructor identifies initial value, sets both gain and time coefficient to 1,
        /// sets delta to 1 second, and zero delay, scales based on engineering
        /// units to percentages to avoid confusion especially assisting the user
        /// when there are multiple CVs and multiple feedforwards.
        /// </summary>
        public Feedforward(double initVal)
        {
            tscan = TimeSpan.FromSeconds(1);
            delay = TimeSpan.FromSeconds(0);
            // The delay starts at zero samples, so the FIFO passes values straight through until
            // Tdelay is set.
            deadSamples = new DeadSamples(0);
            leadLag = new LeadLag();
            leadLag.Initialize(initVal);
        }

        /// <summary>
        /// Identifies the Min and Max eng. units of the feedforward input.
        /// </summary>
        /// <param name="min">Eng. Units value that equals 0%.</param>
        /// <param name="max">Eng. Units that equals 100%.</param>
        public void SetInputRange(double min, double max)
        {
			// Equal limits would make ScaleInput divide by zero.
			if(min==max)throw new Exception("Feedforward Input Min and Max cannot be equal.");
			if(min>max)throw new Exception("Feedforward Input Min must be less than Max.");
            inMin = min;
            inMax = max;
        }

        /// <summary>
        /// Initializes the feedforward's input value.
        /// </summary>
        /// <param name="input">Desired initial input value.</param>
        public void Initialize(double input)
        {
            leadLag.Initialize(input);
        }

        // Properties
        
        /// <summary>
        /// Identifies the engineering value of zero percent.
        /// </summary>
        public double InputMinimum
        {
            get{return inMin;}
        }
        
        /// <summary>
        /// Identifies the engineering value of 100 percent.
        /// </summary>
        public double InputMaximum
        {
            get{return inMax;}
        }
        
        /// <summary>
        /// Identifies the minimum value of the feedfoward signal.
        /// This is typically zero percent.
        /// </summary>
        public double OutputMinimum
        {
            get{return outMin;}
        }
        
        /// <summary>
        /// Identifies the maximum value of the feedfoward signal.
        /// This is typically 100 percent.
        /// </summary>
        public double OutputMaximum
        {
            get{return outMax;}
        }
        
        
        /// <summary>
        /// Scales an input signal from its engineering value to a percentage.
        /// </summary>
        /// <param name="val">Actual CV value in engineering units.</param>
        /// <returns>
        /// The CV in percent based on its input minimum and maximum.
        /// </returns>
        public double ScaleInput(double val)
        {
            return (val - inMin) / (inMax - inMin) * 100;
        }
        
        /// <summary>
        /// Scales the feedforward output from 0 to 100% to a user-specified minimum and maximum.
        /// </summary>
        /// <param name="val">FFW signal from 0 to 100%.</param>
        /// <returns>The output signal in user specified minimum and maximum.</returns>
        public double ScaleOutput(double val)
        {
            // Inverse of ScaleInput onto the output range; with the default 0-100 range it returns
            // the value unchanged.
            return (val / 100) * (outMax - outMin) + outMin;
        }

        /// <summary>
        /// Determines the current output of the feedforward signal by taking
        /// the input, scaling it to a percentage, emulating a lead/lag according
        /// to the time parameters. Finally, it scales the output from a percentage
        /// back to the output (FFW) engineering units and returns the value.
        /// </summary>
        /// <param name="input">Disturbance to the process (CV).</param>
        /// <returns>The FFW with the appropriate shape.</returns>
        public double GetOutput(double input)
        {
            // Order matters: scale to percent, apply lead-lag, then delay, then scale back to
            // output units.
            double val = ScaleInput(input);
            val = leadLag.GetNextOutput(val, tscan);
            val = deadSamples.FiFo(val);
            return ScaleOutput(val);
        }

        /// <summary>
        /// Amplifier in the feedforward.
        /// </summary>
        /// <remarks>
        /// The gain or amplifier.
        /// Default = 1
        /// </remarks>
        public double K
        {
            get
            {
                return leadLag.Gain;
            }
            set
            {
                leadLag.Gain = value;
            }
        }
        
        /// <summary>
        /// Lead time constant in the feedforward.
        /// </summary>
        /// <remarks>
        /// Default = 0
        /// </remarks>
        public TimeSpan Tlead
        {
            get
            {
                return leadLag.LeadTime;
            }
            set
            {
                if(value.TotalSeconds < 0)
                    throw new Exception("Feedforward Lead cannot be less than zero");
                leadLag.LeadTime = value;
            }
        }
        
        /// <summary>
        /// Lag time constant in the feedforward.
        /// </summary>
        /// <remarks>
        /// Default = 0
        /// </remarks>
        public TimeSpan Tlag
        {
            get
            {
                return leadLag.LagTime;
            }
            set
            {
                if(value.TotalSeconds < 0)
                    throw new Exception("Feedforward Lag cannot be less than zero");
                leadLag.LagTime = value;
            }
        }
        
        /// <summary>
        /// The time between subsequent scans (calculations)
        /// of the simulated feedforward.
        /// </summary>
        public TimeSpan Tscan
        {
            get
            {
                return tscan;
            }
            set
            {
                if(value.TotalSeconds <= 0)
                    throw new Exception("Feedforward Tscan must be greater than zero");
                tscan = value;
                // Delay is stored as whole scans, truncated; 2.5 s delay at 1 s scans gives 2
                // samples. Both Tscan and Tdelay recompute it so the count follows whichever
                // changes.
                deadSamples.DeadSampleCount = (int) (delay.TotalSeconds/tscan.TotalSeconds);
            }
        }
        
        /// <summary>
        /// The delay in the feedforward.
        /// This is a flag stating the desire to add a lag to the feedforward.
        /// Since there is no time to determine the delay, a constant is used.
        /// </summary>
        public TimeSpan Tdelay
        {
            get
            {
                return delay;
            }
            set
            {
                if(value.TotalSeconds < 0)
                    throw new Exception("Feedforward Delay cannot be less than zero");
                delay = value;
                deadSamples.DeadSampleCount = (int) (delay.TotalSeconds/tscan.TotalSeconds);
            }
        }

    }
}
