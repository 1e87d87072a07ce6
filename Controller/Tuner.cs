using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Threading;

namespace Controller
{
	/// <summary>
	/// Runs a step test on its own thread. CO is flipped between two levels around its average, and
	/// the timings and amplitudes of the resulting PV swings give Pu, td and Ku. A separate timer
	/// samples PV, CO and SP every scan.
	/// </summary>
	internal class Tuner
	{
		/// <summary>
		/// Holds the characteristics of a particular step change
		/// </summary>
		private struct StepResults
		{
			public DateTime StepTime;
			public double StepDirection;
			public DateTime PeakTime;
			public double PeakAmplitude;
			public DateTime CrossingTime;
			public double CrossingDirection;
		}

		// List of step results
		private List<StepResults> stepResults;

		// Test parameters
		private double pvDevLimitPercent = 10.0;
		private double coStepSize = 5.0;
		private int stepsToDo = 5;
		private double maxResponseTime = 3.0;
		
		// Controller we're tuning 
		private PID_Controller ctl;

		// Process data
		private LoopData data;
		private System.Timers.Timer timer;

		// PID tuning thread, status, and status message
		private System.Threading.Thread thread;
		private string statusMessage;
		private TunerStatus status;
		private int currentStage;
		private int totalStages = 8;
		private List<string> diagnostics;

		// Tuning results
		private double pvNoise = double.NaN;
		private double pu = double.NaN;
		private double ku = double.NaN;
		private double td = double.NaN;
		private double tau = double.NaN;
		private double gp = double.NaN;

		// Saved parameters
		private double initialPV;
		private double initialCO;
		private Mode initialMode;

		// Control strategy and tuning objective
		private TuningObjective tuningObjective = TuningObjective.Regular;
		private ControlMode controlMode = ControlMode.PI;

		// Delegate used to update the GUI
		private UpdateStatusCallBack UpdateTuneForm;


		//
		// Constructor does all initialization and starts the timer
		//
		public Tuner(PID_Controller pid_controller, UpdateStatusCallBack updateStatus)
		{
			UpdateTuneForm = updateStatus;
			ctl = pid_controller;
			data = new LoopData();
			diagnostics = new List<string>();
			stepResults = new List<StepResults>();
			statusMessage = "Click Start to begin auto-tuning sequence";
			currentStage = 0;

			AddDiagnostics(false, false, true, "", false);

			// Tscan is in seconds and the timer interval is in milliseconds.
			timer = new System.Timers.Timer(ctl.Tscan*1000.0);
			timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
			timer.Start();
			GetNewData();
		}


		// Read-only properties

		internal TunerStatus Status
		{
			get
			{
				return status;
			}
		}

		public string StatusMessage
		{
			get
			{
				return statusMessage;
			}
		}

		public string[] Diagnostics
		{
			get
			{
				return diagnostics.ToArray();
			}
		}



		// Read/write properties

		public double PvDevLimitPercent
		{
			get
			{
				return pvDevLimitPercent;
			}
			set
			{
				pvDevLimitPercent = value;
			}
		}

		public double PvDevLimitEU
		{
			get
			{
				return pvDevLimitPercent/100.0 * ctl.PVspan;
			}
			set
			{
				pvDevLimitPercent = value/ctl.PVspan * 100.0;
			}
		}

		public double CoStepSize
		{
			get
			{
				return coStepSize;
			}
			set
			{
				coStepSize = value;
			}
		}

		public int StepsToDo
		{
			get
			{
				return stepsToDo;
			}
			set
			{
				stepsToDo = value;
			}
		}

		public double MaxResponseTime
		{
			get
			{
				return maxResponseTime;
			}
			set
			{
				maxResponseTime = value;
			}
		}

		public int TotalStages
		{
			get
			{
				return totalStages;
			}
		}

		public int CurrentStage
		{
			get
			{
				return currentStage;
			}
		}

		public double PvNoise
		{
			get
			{
				return pvNoise;
			}
		}

		public double UltimatePeriod
		{
			get
			{
				return pu;
			}
		}

		public double UltimateGain
		{
			get
			{
				return ku;
			}
		}

		public double DeadTime
		{
			get
			{
				return td;
			}
		}

		public double TimeConstant
		{
			get
			{
				return tau;
			}
		}

		public double ProcessGain
		{
			get
			{
				return gp;
			}
		}

		public TuningObjective TuningObjective
		{
			get
			{
				return tuningObjective;
			}
			set
			{
				tuningObjective = value;
			}
		}

		internal ControlMode ControlMode
		{
			get
			{
				return controlMode;
			}
			set
			{
				controlMode = value;
			}
		}



		//
		// Main tuning sequence thread
		//
		private void TuneSequence()
		{
			// We're in charge!
			ctl.pidtuning = true;

			// Clear old diagnostics
			stepResults.Clear();
			diagnostics.Clear();
			pvNoise = double.NaN;
			pu = double.NaN;
			ku = double.NaN;
			td = double.NaN;
			tau = double.NaN;
			gp = double.NaN;

			// Constants
			int responseScans = (int) (maxResponseTime*60.0/ctl.Tscan);
			int averageScans = Math.Max(responseScans / 10, 10);
			int n = averageScans;   // Scans used for noise analysis
			int sleepTime = (int) (ctl.Tscan*1000.0);
			DateTime startTime = DateTime.Now;


			//
			// Stage 0 - spin up the wheels
			//
			initialPV = ctl.PV;
			initialCO = ctl.CO;
			initialMode = ctl.Mode;
			currentStage = 0;
			statusMessage = "Auto tuning sequence started.";
			status = TunerStatus.Busy;
			AddDiagnostics(true, false, true, "", true);





			//
			// Stage 1 - get average CO and PV values
			//
			double avgCo, avgPv;
			double[] dataArray;
			string diagnosticMessage;
			DateTime aveCoPvEndTime;
			currentStage++;

			// Average over the first scans after the start
			aveCoPvEndTime = startTime + new TimeSpan(0, 0, (int)(averageScans * ctl.Tscan));

			// Collect PV and CO data
			statusMessage = "Determining average CO and PV values.";
			AddDiagnostics();
			while (DateTime.Now < aveCoPvEndTime)
			{
				// Wait one scan time
				Thread.Sleep(sleepTime);

				// Abort if PV has gone outside limits
				if (Math.Abs(ctl.PV - initialPV) > PvDevLimitEU)
				{
					Abort("Aborted - Process deviated outside PV deviation limits. Process not steady or max PV deviation too small",
						  "Ensure process is steady or increase max PV deviation limit.");
				}
			}

			// Calculate average CO
			dataArray = data.GetCoData(startTime, aveCoPvEndTime);
			avgCo = Stats.Mean(dataArray);

			// Calculate average PV
			dataArray = data.GetPvData(startTime, aveCoPvEndTime);
			avgPv = Stats.Mean(dataArray);
			diagnosticMessage = String.Format("Average CO = {0}, Average PV = {1}",
								Utils.RoundToString(avgCo, ctl.SigDigits), Utils.RoundToString(avgPv, ctl.SigDigits)); 
			AddDiagnostics(diagnosticMessage);


			//
			//  Stage 2 - create uniform data set for PV noise analysis
			//
			currentStage++;
			statusMessage = "Putting controller in manual at average CO.";
			ctl.Mode = Mode.Manual;
			ctl.CO = avgCo;
			AddDiagnostics(true, true, true, "", true);
			Thread.Sleep(sleepTime);   // pause for one scan time


			//
			//  Stage 3 - Collect data for PV noise analysis
			//
			currentStage++;
			DateTime pvNoiseEndTime = aveCoPvEndTime + new TimeSpan(0, 0, (int)(n * ctl.Tscan));
			statusMessage = "Collecting data for PV noise analysis.";
			AddDiagnostics();
			while (DateTime.Now < pvNoiseEndTime)
			{
				// Wait one scan time
				Thread.Sleep(sleepTime);

				// Abort if PV has gone outside limits
				if (Math.Abs(ctl.PV - avgPv) > PvDevLimitEU)
				{
					Abort("Aborted - Process deviated outside PV deviation limits. Process not steady or max PV deviation too small",
						  "Ensure process is steady or increase max PV deviation limit.");
				}
			}

			// Calculate PV noise estimate
			dataArray = data.GetPvData(aveCoPvEndTime, pvNoiseEndTime);
			// The noise is the larger of 5 standard deviations and the peak-to-peak span.
			double stat1 = Stats.StdDev(dataArray) * 5.0;     // Assume 5 sigma covers everything
			double stat2 = Stats.Span(dataArray);             // Could be greater than the 5 sigma

			// Use whichever value is greater (better safe than sorry)
			pvNoise = Math.Max(stat1, stat2);
			AddDiagnostics(String.Format("Pk-Pk PV noise estimate = {0} {1}", Utils.RoundToString(pvNoise, ctl.SigDigits), ctl.EngUnit));

			// Abort if noise amplitude is close to PV deviation limit
			if (pvNoise > PvDevLimitEU/1.5)
			{
				diagnosticMessage = String.Format("Increase PV deviation limit to {0} {1} or {2} % and retry.", Utils.RoundToString(pvNoise*2.0, ctl.SigDigits),
								ctl.EngUnit, Utils.RoundToString((pvNoise*2.0/ctl.PVspan * 100.0), ctl.SigDigits));
				Abort("Aborted - PV deviation limit is less than 2 times noise amplitude.", diagnosticMessage);
			}


			//
			//  Stage 4 - Step the CO up or down to get the PV moving
			//

			// Determine step direction and set CO to give up or down step
			currentStage++;
			double controlDirection = (ctl.ControlDirection == CtlDir.Direct) ? 1.0 : -1.0;
			double stepDirection = controlDirection;
			// The first step is chosen so that PV should rise. The wait below therefore only looks
			// for PV above average plus noise.
			ctl.CO = avgCo + coStepSize*stepDirection;

			// Wait for PV to deviate from the average
			statusMessage = "Monitoring PV response after CO step change.";
			AddDiagnostics(true, true, true, "", true);
			DateTime responseStart = DateTime.Now;   // Save time for end of response time limit
			while (ctl.PV < (avgPv + pvNoise))
			{
				Thread.Sleep(sleepTime);

				// Abort if PV moves past the deviation limit in the wrong direction
				if (ctl.PV < (avgPv - PvDevLimitEU))
				{
					Abort("Aborted - control direction seems to be set incorrectly.",
						  "Ensure control direction is set correctly and retry.");
				}

				// Abort if we've been waiting too long for PV to respond
				if (DateTime.Now > responseStart + TimeSpan.FromMinutes(maxResponseTime))
				{
					Abort("Aborted - CO step size too small or PV response time too short.",
						  "Increase CO step size or lengthen PV response time and retry.");
				}
			}


			//
			// Stage 5 - Successive step-testing to figure out PV "noise-band", dead-time, etc.
			//
			currentStage++;
			statusMessage = "Step-testing to determine process characteristics.";
			double deadBand = pvNoise / 2.0;
			AddDiagnostics();
			diagnosticMessage = String.Format("Dead band = {0} {1}", Utils.RoundToString(deadBand, ctl.SigDigits), ctl.EngUnit);
			AddDiagnostics(diagnosticMessage);

			for (int i = 0; i < stepsToDo; i++)
			{
				// Each step reverses CO about its average, and each step should drive PV back
				// across the average.
				stepDirection *= -1;   // Reverse the step direction
				StepResults results = new StepResults();
				results.StepDirection = stepDirection;
				results.StepTime = DateTime.Now;
				results.PeakAmplitude = 0.0;
				results.PeakTime = DateTime.Now;
				// A value of 1 means PV is expected to cross the average while rising, and -1
				// while falling.
				results.CrossingDirection = stepDirection * controlDirection;  // 1 is rising, -1 is falling

				ctl.CO = avgCo + coStepSize*stepDirection;   // step controller

				// Wait for PV to cross average back in the other direction
				diagnosticMessage = string.Format("Step {0} of {1}", i+1, stepsToDo);
				AddDiagnostics(true, false, false, diagnosticMessage, true);
				double deviation;
				// The loop tracks the largest deviation and when it occurred. It ends only when PV
				// crosses the average in the expected direction after that peak has exceeded the
				// dead band, so noise near the average cannot end a step early. The deviation
				// limit and the PV response time are the only other ways out.
				do
				{
					deviation = Math.Abs(ctl.PV - avgPv);

					// Abort if PV has gone outside limits
					if (deviation > PvDevLimitEU)
					{
						Abort("Aborted - PV reached deviation limit.",
							  "Increase PV deviation limit or decrease step size and retry.");
					}

					// Abort if we've been waiting too long for PV to cross the average
					if (DateTime.Now > results.StepTime + TimeSpan.FromMinutes(maxResponseTime))
					{
						Abort("Aborted - PV did not cross its average within the PV response time.",
							  "Ensure process is steady or lengthen PV response time and retry.");
					}

					if (deviation > results.PeakAmplitude)
					{
						results.PeakAmplitude = deviation;
						results.PeakTime = DateTime.Now;
					}

					if ((stepDirection*controlDirection == 1.0) && (ctl.PV > avgPv) && results.PeakAmplitude > deadBand)
					{
						results.CrossingTime = DateTime.Now;
						break;
					}

					if ((stepDirection*controlDirection == -1.0) && (ctl.PV < avgPv) && results.PeakAmplitude > deadBand)
					{
						results.CrossingTime = DateTime.Now;
						break;
					}

					Thread.Sleep(sleepTime);
				} while (true);

				// Save the results for later
				stepResults.Add(results);
			}

			//
			// Stage 6 - Restore the controller output and mode to use when I started
			//
			currentStage++;
			statusMessage = "Restoring original controller output and mode.";
			ctl.CO = initialCO;
			ctl.Mode = initialMode;
			AddDiagnostics(true, true, true, "", true);


			//
			// Stage 7 - calculate process characteristics
			//
			currentStage++;
			statusMessage = "Calculating process characteristics.";
			AddDiagnostics();

			//
			// Find Ultimate Period
			//
			double[] crossingTimes = new double[stepResults.Count];
			AddDiagnostics("Half-cycle durations in minutes:");
			for (int i = 0; i < stepResults.Count; i++)
			{
				// The time from a step to the crossing is half a cycle, so Pu is twice the mean.
				// Example: half cycles of 1.5 min give Pu = 3 min.
				crossingTimes[i] = (stepResults[i].CrossingTime - stepResults[i].StepTime).TotalMinutes;
				AddDiagnostics(Utils.RoundToString(crossingTimes[i], ctl.SigDigits));
			}
			pu = Stats.Mean(crossingTimes) * 2.0;
			double stdDev = Stats.StdDev(crossingTimes) * 2.0;
			AddDiagnostics("Ultimate period (Pu) = " + Utils.RoundToString(pu, ctl.SigDigits) + " minutes");
			AddDiagnostics("Average Pu error = " + Utils.RoundToString(100.0 * stdDev / pu, ctl.SigDigits) + " %");

			//
			// Find dead time
			//
			double[] deadTimes = new double[stepResults.Count];
			AddDiagnostics("Dead-time measurements in minutes:");
			for (int i = 0; i < stepResults.Count; i++)
			{
				// Dead time is taken as the time from the step to the peak deviation.
				deadTimes[i] = (stepResults[i].PeakTime - stepResults[i].StepTime).TotalMinutes;
				AddDiagnostics(Utils.RoundToString(deadTimes[i], ctl.SigDigits));
			}
			td = Stats.Mean(deadTimes);
			stdDev = Stats.StdDev(deadTimes);
			AddDiagnostics("Dead time (td) = " + Utils.RoundToString(td, ctl.SigDigits) + " minutes");
			AddDiagnostics("Average td error = " + Utils.RoundToString(100.0 * stdDev / td, ctl.SigDigits) + " %");

			//
			// Find PV amplitude
			//
			double[] peakAmplitudes = new double[stepResults.Count];
			AddDiagnostics("Half-cycle amplitudes:");
			for (int i = 0; i < stepResults.Count; i++)
			{
				peakAmplitudes[i] = stepResults[i].PeakAmplitude;
				AddDiagnostics(Utils.RoundToString(peakAmplitudes[i], ctl.SigDigits));
			}
			double pvAmplitude = Stats.Mean(peakAmplitudes);
			stdDev = Stats.StdDev(peakAmplitudes);
			diagnosticMessage = String.Format("PV amplitude = {0} {1}", Utils.RoundToString(pvAmplitude,ctl.SigDigits), ctl.EngUnit); 
			AddDiagnostics(diagnosticMessage);

			// Adjust amplitude by removing 1/4 of the pk-pk noise
			pvAmplitude -= pvNoise/4.0;
			diagnosticMessage = String.Format("Noise-adjusted PV amplitude = {0} {1}", Utils.RoundToString(pvAmplitude, ctl.SigDigits), ctl.EngUnit);
			AddDiagnostics(diagnosticMessage);

			// Convert PV amplitude to percent of span
			double pvAmplitudePercent = pvAmplitude * 100.0 / ctl.PVspan;
			diagnosticMessage = String.Format("PV amplitude = {0} % of full scale", Utils.RoundToString(pvAmplitudePercent, ctl.SigDigits));
			AddDiagnostics(diagnosticMessage);

			diagnosticMessage = String.Format("Average PV amplitude error = {0} %", Utils.RoundToString(100.0 * stdDev / pvAmplitude, ctl.SigDigits), ctl.EngUnit);
			AddDiagnostics(diagnosticMessage); 

			// Convert CO amplitude to percent
			double coAmplitude = CoStepSize;
			diagnosticMessage = String.Format("CO amplitude = {0} %", Utils.RoundToString(coAmplitude, ctl.SigDigits));
			AddDiagnostics(diagnosticMessage);

			// Find Ku
			ku = 4.0 * coAmplitude / (Math.PI * pvAmplitudePercent);
			diagnosticMessage = "Ku = " + Utils.RoundToString(ku, ctl.SigDigits);
			AddDiagnostics(diagnosticMessage);




			// We're done!  This section must execute or else the form's Update routine won't work
			currentStage++;      
			statusMessage = "Tuning sequence completed successfully.";
			status = TunerStatus.Completed;
			AddDiagnostics();
			if (currentStage != totalStages)
			{
				AddDiagnostics(String.Format("Mismatch between current ({0}) and total ({1}) steps", currentStage, totalStages));
				currentStage = totalStages;
			}

			// We're done with the process
			ctl.pidtuning = false;
		}





		/// <summary>
		/// Applies user-selectable control strategies and tuning objectives
		/// to the intrinsic process parameters obtained above.  Also applies
		/// any compensation for process dead-time that is too long.  The
		/// control mode and tuning objective are passed in as parameters.
		/// </summary>
		/// <param name="Kc">Output value</param>
		/// <param name="Ti">Output value</param>
		/// <param name="Td">Output value</param>
		public void Tune(TuningObjective tuningObjective, bool integrator, ControlMode controlModes, out double Kc, out double Ti, out double Td)
		{
			// Kc, Ti and Td come from Ku and Pu for the chosen mode. The objective factor and a
			// dead-time correction are then applied to them.
			double f, deadTimeRatio, deadTimeFactor;

			// Setup constants for the desired control mode
			// NOTE: The "Pessen Integral Rule" Ti and Td tunings assume a time-continuous derivative, so we have to
			//       adjust our tunings for that.  We ADD the controller cycle time to the measured dead-time below.
			switch (controlModes)
			{
				// Proportional (ie. P) - no integral or derivative
				case ControlMode.P:
					Kc =  0.5 * ku;
					Ti =  0.0;
					Td =  0.0;
					break;

				// Propoertional Integral Derivative (aka PID)
				case ControlMode.PID:
					Kc = 0.6 * ku;
					Ti = .5 * pu;
					Td = .125 * pu;
					break;

				// Proportional - Integral (ie PI), mostly used for flow and some liquid pressures (where integral action required)
				case ControlMode.PI:
				default:
					Kc =  0.45 * ku;
					Ti =  0.833 * pu;
					Td =  0.0;
					break;
			}

			// Apply tuning objective for all modes
			switch (tuningObjective)
			{
				case TuningObjective.Fast:
					f = 1.5;       // aggressive on change
					break;

				case TuningObjective.Slow:
					f = 4.5;       // conservative on change
					break;

				case TuningObjective.Regular:
				default:
					f = 2.5;       // somewhat aggressive on change
					break;
			}

			// Adjust Kc and Ti for selected objective
			Kc = Kc / f;
			if (integrator)
				Ti = Ti * f;

			// Now adjust the Ti tuning for large dead-time, as recommended by literature
			// We're a little less conservative than them though, since we don't see anywhere near the
			// level of dT/dt sensor noise that the high-speed control loops see.  Thus we start at 
			// a ratio of .25 instead of the usual .33.
			deadTimeRatio = (td + ctl.Tscan/60.0) / pu;   // dead time relative to the ultimate period
			deadTimeRatio = Math.Max(deadTimeRatio, .25);
			deadTimeFactor = Math.Pow((deadTimeRatio / .25), 2.7);
			Ti = Ti / deadTimeFactor;
		}



		//
		// Initiation and control of the auto-tune sequence
		//
		public void Start()
		{
			// A new thread is created on every call.
			thread = new System.Threading.Thread(TuneSequence);
			thread.Start();
		}

		/// <summary>
		/// CO and mode are restored only while the test is busy. Called from the tuning thread,
		/// Thread.Abort raises ThreadAbortException there, which ends the sequence at the calling
		/// point.
		/// </summary>
		public void Abort(string newStatus, string diagnosticMessage)
		{
			// NOT busy any more!
			ctl.pidtuning = false;

			// Restore saved values
			if (status == TunerStatus.Busy)
			{
				ctl.CO = initialCO;
				ctl.Mode = initialMode;
			}

			// Update status message
			status = TunerStatus.Failed;
			statusMessage = newStatus;

			// Update diagnostics
			AddDiagnostics(true, true, true, diagnosticMessage, false);
			AddDiagnostics("For technical support on this problem, please send a copy of all of this text " +
						   "and a screenshot of the auto-tuner to Teldabex's technical support");

			// Terminiate our thread
			if (thread.IsAlive)
				thread.Abort();
		}



		// Collects actual PV, CO, and SP readings to use in PID tuning
		// This is a separate timer independent of the main faceplate timer so that normal GUI stuff does
		// not get in the way of gathering data.
		private void timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			GetNewData();
		}

		public LoopData GetData()
		{
			// Callers receive a copy, so later samples do not change it.
			return data.Clone();
		}

		private void GetNewData()
		{
			data.Add(DateTime.Now, ctl.PV, ctl.CO, ctl.SP);
		}





		private void AddDiagnostics()
		{
			AddDiagnostics(true, true, true, "", false);
		}

		private void AddDiagnostics(string message)
		{
			AddDiagnostics(false, false, false, message, false);
		}

		private void AddDiagnostics(bool includeTime, bool includeStep, bool includeStatus, string message, bool includeProcessValues)
		{
			string temp = "";
			if (includeTime)
			{
				temp += string.Format("{0} ", DateTime.Now);
			}
			if (includeStep)
			{
				temp += string.Format("Step {0}, ", currentStage);
			}
			if (includeStatus)
			{
				temp += statusMessage + ", ";
			}
			if (message.Length > 0)
			{
				temp += message + ", ";
			}
			// Removes the separator left after the last part.
			temp = temp.TrimEnd(' ', ',');
			diagnostics.Add(temp);

			if (includeProcessValues)
			{
				diagnostics.Add(String.Format("CO={0}, PV={1}",
					Utils.RoundToString(ctl.CO, ctl.SigDigits),
					Utils.RoundToString(ctl.PV, ctl.SigDigits)));
			}

			// The callback runs synchronously on the calling thread, which is usually the tuning
			// thread.
			UpdateTuneForm.Invoke();
		}
	}
}
