using System;
using Controller;

namespace PelvaLix
{
	/// <summary>
	/// Implements several tuning rules.
	/// The Tune method computes recommended controller parameters Kc, Ti and Td
	/// based on the TuningRule, Controller settings of algorithm (PID) and
	/// interactive vs. non-interactive, and process parameters Process.Gain,
	/// Process.Ti, and Process.Td or Process.TimeConstant.
	/// </summary>
	public class Tuner
	{
		public Tuner()
		{
		}
		
		/// <summary>
		/// All tuning state lives in these static fields, so Tune must hold the lock for the whole
		/// computation; a second caller would otherwise overwrite process, controller or margin
		/// mid-calculation.
		/// </summary>
		static Process process;
		static PID_Controller controller;
		static ControlMode activeModes;
		static double margin;
		static double gp;
		static TimeSpan ti,td,tau;
		
		/// <summary>
		/// This <c>locker</c> protects the class from being simultaneously called from various threads.
		/// </summary>
		private static readonly object locker=new object();
		
		
		/// <summary>
		/// This subroutine computes the recommended parameters Kc, Ti and Td
		/// for the Controller from the Process parameters Gp, Ti and Td.
		/// If the Process.Integrator==false, it sets tau=Process.TimeConstant.
		/// It sets active controller mode to P, PI, or PID as give in ControlMode.
		/// Subroutine depends on the value of TuningRule which is one of:<br></br>
		/// Ziegler: Ziegler-Nichols<br></br>
		/// CohenCoon: Cohen-Coon<br></br>
		/// Lambda: Lambda or IMC<br></br>
		/// DeadTime: Pole cancellation (Dead Time)<br></br>
		/// <br></br>
		/// </summary>
		/// <param name="Proc">Process with various process dynamics</param>
		/// <param name="Ctl">Controller - either PID or ProcessLimitsPID object.</param>
		/// <param name="Rule">Enumerated TuningRule: one of Ziegler, CohenCoon, Lambda, or DeadTime</param>
		/// <param name="Modes">Active mode - one of P, PI, or PID</param>
		/// <param name="StabMargin">Safety margin for stability</param>
		public static void Tune(Process proc, PID_Controller ctl, TuningRule rule, ControlMode modes, double stabMargin)
		{
			// The rule methods read the static fields rather than parameters, so the fields must
			// be loaded inside the lock before the switch runs.
			lock(locker)
			{
			process = proc;
			controller = ctl;
			margin = stabMargin;
			activeModes = modes;
			
			gp = process.Gain;
			ti = process.IntegTime;
			// IntegTime and DeadTime are copied as TimeSpans; every rule converts them to minutes,
			// so the resulting Ti and Td are in minutes.
			td = process.DeadTime;
			
			// Only one lag is supported for tuning = the first one.
			if(process.LagTimes.Length==0)
				tau=TimeSpan.Zero;
			else
				tau = process.LagTimes[0];
				
			// Ziegler and any unrecognised rule both fall to the default branch.
			switch(rule)
			{
				case(TuningRule.CohenCoon):		
					CohenCoon();
					break;
				// Lambda and Ziegler choose the integrating or self-regulating form from
				// process.Integrator; CohenCoon and DeadTime always use the self-regulating form.
				case(TuningRule.Lambda):		
					{if(process.Integrator)
						LambdaI();
					else
						LambdaSR();
						break;}
				case(TuningRule.DeadTime):		
					DeadTime();
					break;
				default:						
					if(process.Integrator)
						ZieglerNicholsI();
					else
						ZieglerNicholsSR();
						break;
			}
			}
		}
		
		
		/// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
		private static void LambdaSR()
		{
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			double minTimeConstant = Math.Max(tau.TotalMinutes, 1.0/60);
			// The closed-loop time constant is the lag scaled by margin; e.g. tau 2 min, margin
			// 1.5 gives 3 min, and Kc = (1/gp)*2/(3+td).
			double tauPrime = minTimeConstant * margin; // Should be > Td to run LambdaI tuning
			
			switch(activeModes)
			{
				// A zero process gain yields Kc 0 instead of an infinite gain.
				case(ControlMode.PID):	Kc_ = gp==0 ? 0 : 1.0 / gp * minTimeConstant / (tauPrime + minDeadTime);
    									Ti_ = minTimeConstant;
										Td_ = minDeadTime/2;
				break;
				default:				Kc_ = gp==0 ? 0 : 1.0 / gp * minTimeConstant / (tauPrime + minDeadTime);
    									Ti_ = minTimeConstant;
										Td_=0;
				break;
			}
			ApplyInteractiveRule(Kc_, Ti_, Td_);
	    }
	    
	    
	    /// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
		private static void LambdaI()
		{
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			// Only negative integration times are clamped, so a zero IntegTime gives Kc 0 here.
			double minIntegTime = Math.Max(ti.TotalMinutes, 0.0);
			double noise = Math.Max(tau.TotalMinutes, 1.0/60);
			// For an integrating process the closed-loop time is set by the dead time, not the
			// lag; the noise value computed above takes no part in the result.
			double tauPrime = minDeadTime * margin;
	
			switch(activeModes)
			{
				// With td 1 min and margin 2, tauPrime is 2, Ti = 4.5 and Kc = IntegTime*4.5/2.5^2/gp
				// = 0.72*IntegTime/gp.
				case(ControlMode.PID):	Kc_ = gp==0 ? 0 : minIntegTime / gp * (2*tauPrime + minDeadTime/2) / Math.Pow(tauPrime + minDeadTime / 2, 2.0);
    									Ti_ = 2 * tauPrime + minDeadTime/2;
										Td_ = minDeadTime/2;
				break;
				default:				Kc_ = gp==0 ? 0 : minIntegTime / gp * (2*tauPrime + minDeadTime) / Math.Pow(tauPrime + minDeadTime, 2.0);
										Ti_ = 2 * tauPrime + minDeadTime;
										Td_ = 0;
				break;
			}
			ApplyInteractiveRule(Kc_, Ti_, Td_);
	    }
	    
	    
	    /// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
		private static void ZieglerNicholsSR()
		{
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			double minTimeConstant = Math.Max(tau.TotalMinutes, 1.0/60);
			
			switch(activeModes)
			{
				case(ControlMode.P):	Kc_ = gp==0 ? 0 : minTimeConstant / (gp * minDeadTime);
									    Ti_ = 0;
									    Td_ = 0;
				break;
				case(ControlMode.PID):	Kc_ = gp==0 ? 0 : 1.2 * minTimeConstant / (gp * minDeadTime);
									    Ti_ = 2 * minDeadTime;
									    Td_ = 0.5 * minDeadTime;
				break;
				default:				Kc_ = gp==0 ? 0 : 0.9 * minTimeConstant / (gp * minDeadTime);
									    Ti_ = 3.33 * minDeadTime;
									    Td_ = 0;
				break;
			}
			// Margin divides only the gain here; Ti and Td come straight from the dead time.
			Kc_ = Kc_ / margin;
			ApplyInteractiveRule(Kc_, Ti_, Td_);
		}
	    
	    
	    /// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
		private static void ZieglerNicholsI() 
		{
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double integTime = Math.Max(ti.TotalMinutes, 0.0);
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			
			switch(activeModes)
			{
				case(ControlMode.P):				Kc_ = gp==0 ? 0 : integTime / (gp * minDeadTime);
											        Ti_ = 0;
											        Td_ = 0;
				break;
				
				case(ControlMode.PID):				Kc_ = gp==0 ? 0 : 1.2 * integTime / (gp * minDeadTime);
											        Ti_ = 2 * minDeadTime;
											        Td_ = 0.5 * minDeadTime;
				break;
				
				default:				            Kc_ = gp==0 ? 0 : 0.9 * integTime / (gp * minDeadTime);
											        Ti_ = 3.33 * minDeadTime;
											        Td_ = 0;
				break;
			}
			// For integrating processes the margin both lowers gain and lengthens integral time.
			Kc_ = Kc_ / margin;
			Ti_ = Ti_ * margin;
			ApplyInteractiveRule(Kc_, Ti_, Td_);
	    }
	    
	    /// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
	    private static void CohenCoon()
	    {
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			double minTimeConstant = Math.Max(tau.TotalMinutes, 1.0/60);

			switch(activeModes)
			{
				// Cohen-Coon and DeadTime results are treated as non-interactive values and
				// converted through ApplyNoninteractiveRule.
				case(ControlMode.P):				Kc_ = gp==0 ? 0 : 1.03/gp * (minTimeConstant/minDeadTime + 0.34);
												    Ti_ = 0;
												    Td_ = 0;
				break;
				
				case(ControlMode.PID):				Kc_ = gp==0 ? 0 : 1.35/gp * (minTimeConstant/minDeadTime + 0.185);
												    Ti_ = 2.5 * minDeadTime * (minTimeConstant + 0.185 * minDeadTime)/
														(minTimeConstant + 0.611 * minDeadTime);
												    Td_ = 0.37 * minDeadTime * minTimeConstant/(minTimeConstant + 0.185 * minDeadTime);
				break;
				
				default:				Kc_ = gp==0 ? 0 : 0.9/gp * (minTimeConstant/minDeadTime + 0.092);
												Ti_ = 3.33 * minDeadTime * (minTimeConstant + 0.092 
														* minDeadTime)/(minTimeConstant + 2.22 * minDeadTime);
												Td_ = 0;
				break;
			}
			Kc_ = Kc_ / margin;
			ApplyNoninteractiveRule(Kc_, Ti_, Td_);
	    }
	    	    
		/// <summary>
		/// Load these private variables based on the margin supplied in the Tune subroutine.
		/// </summary>
	    private static void DeadTime()
	    {
			double Kc_, Ti_, Td_;
			// Set minimums based on safety margin.
			double minDeadTime = Math.Max(td.TotalMinutes, 1.0/60);
			
			switch(activeModes)
			{
				// The DeadTime rule ignores the lag; only the dead time sets the integral time.
				case(ControlMode.P):	Kc_ = gp==0 ? 0 : 0.5 / gp;
										Ti_ = 0;
										Td_ = 0;
				break;
				default:				Kc_ = gp==0 ? 0 : 0.36 / gp;
										Ti_ = minDeadTime/3;
										Td_ = 0;
				break;
			}
			Kc_ = Kc_ / margin;
			ApplyNoninteractiveRule(Kc_, Ti_, Td_);
	    }

		/// <summary>
		/// Utility translation routine to convert Kc, Ti_, Td_ factors in Minutes
		/// to the proper units and also handle non-interactive case.
		/// The user should be aware that if Td's magnitude is larger than Ti
		/// that this computation will give a complex number. Thus TD'
		/// is limited to TI'/4 where TI' and TD' are the returned values.
		/// </summary>
		/// <param name="Kc_">Kc in percent output per percent input</param>
		/// <param name="Ti_min">TI in minutes</param>
		/// <param name="Td_min">TD in minutes</param>
		private static void ApplyInteractiveRule(double Kc_, double Ti_min, double Td_min)
		{
			// Inputs here are interactive-form values; only the Interactive algorithm takes them
			// unchanged.
			if(controller.Algorithm == Algorithm.Interactive)
			{
				// Direct load
				controller.Kc = Kc_;
				controller.Ti = Ti_min;
				controller.Td = Td_min;
			}
			else
			{
				// With no derivative or no integral, the interactive and non-interactive forms
				// coincide, so no conversion is needed.
				if(Td_min==0.0 || Ti_min==0.0)
				{
					// Direct load
					controller.Kc = Kc_;
					controller.Ti = Ti_min;
					controller.Td = Td_min;
				}
				else
				{
					// Convert Ti_ and Td_ to noninteractive form
					controller.Kc = Kc_ * (Ti_min + Td_min)/Ti_min;
					controller.Ti = Ti_min + Td_min;
					controller.Td = Ti_min * Td_min/(Ti_min+Td_min);
				}
			}
			
		}
		
		
		/// <summary>
		/// Utility translation routine to convert Kc, Ti_, Td_ factors in Minutes
		/// to non-interactive form. The Ti_ and Td_ are limited to valid real numbers
		/// where Ti_ and Td_ lie in the range 0, Infinity] and Td_ lies in
		/// the range of 0 and Ti_. This supports a valid root for Ti_,
		/// Td_, and Kc_.
		/// </summary>
		/// <param name="Kc_">Kc in percent output per percent input</param>
		/// <param name="TiMin">TI in interactive form in minutes</param>
		/// <param name="TdMin">TD in interactive form in minutes</param>
		private static void ApplyNoninteractiveRule(double Kc, double TiMin, double TdMin)
		{
			// Parallel keeps Kc, Ti, Td in noninteractive form too and presents Kp, Ki, Kd from them.
			if(controller.Algorithm != Algorithm.Interactive)
			{
				// Direct load
				controller.Kc = Kc;
				controller.Ti = TiMin;
				controller.Td = TdMin;
			}
			else
			{
				if(TdMin==0.0 || TiMin==0.0)
				{
					// Direct load
					controller.Kc = Kc;
					controller.Ti = TiMin;
					controller.Td = TdMin;
				}
				else
				{
					// Derivative time must be reduced to eliminate complex roots.
					TdMin = Math.Min(TdMin, TiMin/4);
					// Load interactive equivalent root
					double root = 0.5 + Math.Sqrt(0.25 - TdMin/TiMin);
					controller.Kc = Kc * root;
					controller.Ti = TiMin * root;
					controller.Td = TdMin/root;
				}
			}
	    }
	}
}
