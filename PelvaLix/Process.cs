using System;
using VelvoniaUtilities;
using Controller;

namespace PelvaLix
{
	/// <summary>
	/// Simulates a process with gain, dead time, lags, lead-lag and noise.
	/// </summary>
	public class Process
	{
		// Properties seen by user
        ProcessType type = ProcessType.UserDefined;
        
        // Local engineering units
        double finalPV, initPV, initCO;
        
		// Actual Process Specific parameters (user defined).
		double procGain = 1.0;
		bool integrator;
		
		TimeSpan integTime;
		DeadTime deadTimeHandler; // Provides SamplingInterval and Duration (Td)
		TimeSpan[] lagTimes; // 1 or more lag times, earliest in time first
		LeadLagR leadLag;
		
		// Other stuff
		double noise;

		/// <summary>
		/// Index 0 holds the undelayed, unlagged PV; each later index is the output of one lag in
		/// series.
		/// </summary>
		double[] oldPV;	// Serially calculated process lags

		double integCO; // An integrated signal for the integrator.
		
		public Process()
		{
			TimeSpan lagTime = TimeSpan.FromSeconds(0);
			TimeSpan scanRate = TimeSpan.FromSeconds(1);
			lagTimes = new TimeSpan[1];
			lagTimes[0] = lagTime;
			leadLag = new LeadLagR();
			
			CreateProcess(procGain, lagTime, lagTime, lagTimes, 0, 
							false, leadLag, scanRate,	
							50, 50);
		}
		
		/// <summary>
		/// Creates a Process from the given parameters.
		/// </summary>
		public Process(double gp, TimeSpan ti, TimeSpan td, TimeSpan[] tau,
						double noise, bool integrator, LeadLagR leadLag, TimeSpan samplingInterval,
						double initCO, double initPV)
		{
			CreateProcess(gp, ti, td, tau, noise, integrator, leadLag, samplingInterval, initCO, initPV);
		}
		
		/// <summary>
		/// Used by the constructor and ProcessType constructor.
		/// </summary>
		/// <param name="gp"></param>
		/// <param name="ti"></param>
		/// <param name="td"></param>
		/// <param name="tau"></param>
		/// <param name="noise"></param>
		/// <param name="integrator"></param>
		/// <param name="leadLag"></param>
		/// <param name="ts"></param>
		/// <param name="initCO"></param>
		/// <param name="initPV"></param>
		private void CreateProcess(double gp, TimeSpan ti, TimeSpan td, TimeSpan[] tau,
								double noise, bool integrator, LeadLagR leadLag, TimeSpan ts,
								double initCO, double initPV)
		{
			this.Gain = gp;
			this.IntegTime = ti;
			// The dead-time handler must exist before LagTimes, InitPV and InitCO are set, because
			// those setters use it and the oldPV array.
			this.deadTimeHandler = new DeadTime(td, ts);
			this.LagTimes = tau;
			this.leadLag = leadLag;
			this.Noise = noise;
			// InitPV and InitCO run after LagTimes so oldPV is sized before being filled.
			this.Integrator = integrator; // careful
			this.InitPV = initPV;
			this.InitCO = initCO;
		}
		
		
		/// <summary>
		/// Used to create Process based on IAE Handbook.
		/// </summary>
		/// <param name="type">One of several processes such as Temperature, Flow, etc.</param>
		public Process(ProcessType type)
		{
			// Dead times and lags here are in seconds; ti 100 s applies to the level types.
			double gp = 1, ti = 100, td = 0;
			TimeSpan[] tau = new TimeSpan[2];
			double noise;
			bool integrator = false;
			TimeSpan ts = TimeSpan.FromSeconds(1);
			LeadLagR leadLag = new LeadLagR(0, TimeSpan.FromSeconds(0), ts);
			double initCO = 50;
			double initPV = 50;

			switch(type)
			{
				case ProcessType.Conveyor: 		td =20;
												tau[0] = TimeSpan.FromSeconds(2);
												tau[1] = TimeSpan.FromSeconds(3);
												noise = .5;
												break;
				case ProcessType.Temperature: 	td=5;
												tau[0] = TimeSpan.FromSeconds(10);
												tau[1] = TimeSpan.FromSeconds(20);
												noise = .05;
												break;
				case ProcessType.Flow: 			td=2;
												tau[0] = TimeSpan.FromSeconds(2);
												tau[1] = TimeSpan.FromSeconds(3);
												noise = .5;
												break;
				case ProcessType.DrumLevel: 	ti = 100;
												td=2;
												tau[0] = TimeSpan.FromSeconds(5);
												tau[1] = TimeSpan.FromSeconds(0);
												noise = .25;
												integrator = true;
												// A negative ratio gives the drum level an inverse
												// initial response.
												leadLag.Ratio = -4;
												leadLag.LagTime = TimeSpan.FromSeconds(5);
												break;
				case ProcessType.TankLevel: 	ti = 100;
												td=2;
												tau[0] = TimeSpan.FromSeconds(5);
												tau[1] = TimeSpan.FromSeconds(0);
												noise = .25;
												integrator = true;
												break;
				default: 						//Usr Defined
												td=0;
												tau[0] = TimeSpan.FromSeconds(0);
												tau[1] = TimeSpan.FromSeconds(0);
												noise =0;
												break;
			}
			CreateProcess(gp, TimeSpan.FromSeconds(ti), TimeSpan.FromSeconds(td), tau, noise, 
				integrator, leadLag, ts, initCO, initPV);
			this.type = type;
		}
		

		// properties
		public ProcessType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		/// <summary>
		/// The steady state process gain, K, expressed either in
		/// (%PV/%CO) for a SelfRegulating process or in (%PV/(%CO*minutes))
		/// for an Integrator process where minutes comes from the IntegTime setting.
		/// </summary>
		public double Gain
		{
			get{return procGain;}
			set{procGain = value;}
		}
		
		/// <summary>
		/// Integral time constant for a process with an integrator.
		/// </summary>
		public TimeSpan IntegTime
		{
			get{return integTime;}
			set{integTime=value;}
		}
		
		/// <summary>
		/// The total apparent dead time of the process.
		/// </summary>
		public TimeSpan DeadTime
		{
			get{return deadTimeHandler.Duration;}
			set{deadTimeHandler.Duration = (value>=TimeSpan.Zero?value:TimeSpan.Zero);}
		}

		/// <summary>
		/// An array of time constants of the first order lags.
		/// The default is no lags.
		/// </summary>
		public TimeSpan[] LagTimes
		{
			get{return lagTimes;}
			// Replacing the lags resizes oldPV but does not refill it, so call InitPV or PV
			// afterwards to avoid a start from zero.
			set{lagTimes=value;oldPV=new double[lagTimes.Length+1];}
		}

		/// <summary>
		/// A maximum amount of random noise. Process output minus the initial value
		/// will not exceed the maximum in magnitude.
		/// </summary>
		public double Noise
		{
			get{return noise;}
			set{noise = Math.Abs(value);}
		}

		/// <summary>
		/// A flag to determine if the process acts as 
		/// an integrator or a self-regulating process.
		/// </summary>
		public bool Integrator
		{
			get{return integrator;}
			set{integrator = value;}
		}
		
		/// <summary>
		/// A ratio between leadTime and lagTime.
		/// This value sets the leadTime or lagTime assuming the other is set.
		/// </summary>
		public double LeadLagRatio
		{
			get{return leadLag.Ratio;}
			set{leadLag.Ratio = value;}
		}
		
		/// <summary>
		/// The lag time of the build up after the lead time expires.
		/// </summary>
		public TimeSpan LeadLagTc
		{
			get{return leadLag.LagTime;}
			set{leadLag.LagTime = value;}
		}
		
		/// <summary>
		/// Often called scan rate. The amount of time between calculations.
		/// </summary>
		public TimeSpan SamplingInterval
		{
			get{return deadTimeHandler.SamplingInterval;}
			set{deadTimeHandler.SamplingInterval = value;}
		}
		
		/// <summary>
		/// The initial value of the controller output. Typically 0-100 for 0-100%
		/// </summary>
		public double InitCO
		{
			get{return initCO;}
			set{
				initCO = value;
				deadTimeHandler.Initialize(initCO);
				// Resetting the integrated signal restarts an integrating process from InitPV.
				integCO = 0;
				leadLag.Initialize(initCO);
				}
		}
		
		/// <summary>
		/// Initial process value typically 0-100 for 0-100%.
		/// If an electronic set point is used, it is typically between both limits.
		/// </summary>
		public double InitPV
		{
			get{return initPV;}
			set{
				initPV = value;
				for(int i = 0; i < oldPV.Length; i++)
					oldPV[i] = initPV;
				finalPV = value;
				integCO = 0;
				}
		}

		
		public double PV
		{
			get{return finalPV;}
			set
			{
				for(int i = 0; i < oldPV.Length; i++)
					oldPV[i] = value;
				finalPV = value;
			}
		}
		
		/// <summary>
		/// Calculates the next output of the process.
		/// This routine calls DeadTime.Shift.
		/// </summary>
		/// <param name="co">Controller Output (percent)</param>
		/// <returns>The new process value.</returns>
		public double GetNextPV(double co)
		{
			double leadVal = leadLag.GetNextOutput(co);
			// With no lead-lag time constant the lead-lag block is bypassed.
			if(leadLag.LagTime == TimeSpan.Zero)
				leadVal = co;
			
			
			double newCO = deadTimeHandler.Shift(leadVal);
			
			// The process responds to CO deviation from InitCO, so PV equals InitPV while CO holds
			// at InitCO.
			double deltaCO = newCO - initCO;
			
			if(Integrator)
				integCO += integTime == TimeSpan.Zero? 0
				:	deltaCO * SamplingInterval.TotalSeconds / integTime.TotalSeconds;
			
			// An integrating process ramps at Gain %PV per %CO every IntegTime.
			double deltaPV = (Integrator ? integCO : deltaCO) * procGain;

			double rtnPV = initPV + deltaPV;
			
			oldPV[0] = rtnPV;

			// This loop creates first order lags in the process
			for(int i=0; i<lagTimes.Length; i++)
			{
				double delt_t = SamplingInterval.TotalSeconds;
				double Tf = lagTimes[i].TotalSeconds;
				// If Tf is zero code fails with divide by zero
				// Therefore take shortcut of old to new with no lag (ie, no build up)
				if(Tf <= 0)
					oldPV[i+1] = oldPV[i];
				else
				{
					double error = oldPV[i] - oldPV[i+1];
					oldPV[i+1] += error * (1 - Math.Exp(-delt_t / Tf));
				}
			}
			// now oldPV[n] is the new PV at the end of lags
			double ranNoise;
			// Gaussian noise with standard deviation Noise/5 is redrawn until it falls within half
			// of Noise each way; with Noise 0 the first draw is accepted.
			do
			{
				ranNoise = Utils.RandGauss(0, Noise/5);
			}
				while(ranNoise > Noise/2 || ranNoise < -Noise/2);
			
			finalPV = oldPV[(oldPV.Length - 1)] + ranNoise;
			
			return finalPV;
		}
		
		
		/// <summary>
		/// <c>Reset</c> changes initPV and initCO to specified values.
		/// </summary>
		public void Reset(double initPV, double initCO)
		{
			// InitPV is set first, then InitCO; each clears the integrated signal.
			InitPV = initPV;
			InitCO = initCO;
		}
	}

}
