using System;
using VelvoniaUtilities;
using Controller;

namespace PelvaLix
{
	/// <summary>
	/// Summary description for ControlValve.
	/// </summary>
	public class ControlValve
	{
		double maxFlow;          //100% Opening flow rate in engg units of Process Controller.
		double setPoint;

		VelvoniaUtilities.Interpolator interpolator;	//Flow characterizer
		//Flow characterizer related. Default Interpolator points for 100% action valve: (0,0) and (100,100)
		double a = 3;				//Gain的參數?

		bool useCharacterizer;		//Flow Characterizer
				//Determines the valve response to the Set Point = (CO value). 
				//False <=(Default Linear action Valve)
				//True  <= Valve will behave as per the flowCharacteristics settings

		FlowCharacteristic flowCharacteristic;		//Flow Charactersiztic (Linear/QuickOpening/EqualPercentage)
									
		Stiction stiction;			//Stiction; default = 0.0% (None)
		Deadband deadband;			//Deadband; default = 0.0% (None)

		VelvoniaUtilities.LeadLagR leadlag;	//Leadlag_R; default = (1, 2, 1)

		public ControlValve()
		{
			Reset(100);
		}

		public ControlValve(double maxFlow)
		{
			Reset(maxFlow);
		}

		/// <summary>
		/// Restores every valve stage to its defaults: no stiction or deadband, a linear identity
		/// characterizer and linear flow.
		/// </summary>
		public void Reset(double maxFlow)
		{
			if(maxFlow < 0)
			{
				throw new Exception("ControlValve.MaxFlow cannot be less than zero");
			}

			this.maxFlow = maxFlow;

			stiction = new Stiction(0);
			deadband = new Deadband(0);
			leadlag = new LeadLagR(1, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(1));

			interpolator = new VelvoniaUtilities.Interpolator();
			interpolator.AddValues(0, 0);
			interpolator.AddValues(100, 100);

			useCharacterizer = false;
			flowCharacteristic = FlowCharacteristic.Linear;
		}

		public VelvoniaUtilities.Interpolator Interpolator
		{
			get { return interpolator; }
		}

		public FlowCharacteristic FlowCharacteristic
		{
			get
			{
				return flowCharacteristic;
			}
			set
			{
				flowCharacteristic = value;
			}
		}

		public double Stiction
		{
			get { return stiction.PercentStiction; }
			set	{ stiction.PercentStiction = value; }
		}

		public double DeadBand
		{
			get { return deadband.PercentBacklash; }
			set	{ deadband.PercentBacklash = value; }
		}

		public double Overshoot
		{
			get { return (leadlag.Ratio - 1) * 100; }
			// Overshoot in percent maps to the lead-lag ratio: 20 gives a ratio of 1.2.
			set	{ leadlag.Ratio = value/100 + 1; }
		}

		public bool UseCharacterizer
		{
			get
			{
				return useCharacterizer;
			}
			set
			{
				useCharacterizer = value;
			}
		}

		public double MaxFlow
		{
			get
			{
				return maxFlow;
			}
			set
			{
				if(value < 0)
				{
					throw new Exception("ControlValve.MaxFlow cannot be less than zero");
				}
				maxFlow = value;
			}
		}

		public double SetPoint
		{
			get
			{
				return setPoint;
			}
			set
			{
				// Clamps the incoming controller output to the 0..100 percent opening range.
				if(value < 0)
					setPoint = 0;
				else if(value > 100)
					setPoint = 100;
				else
					setPoint = value;
			}
		}

		public double ActualPosition
		{
			//Setpoinit 取介於0到100之間
			get {
				double afterCharacterizing;
				if(useCharacterizer)
					afterCharacterizing = interpolator.GetY(setPoint);
				else
					afterCharacterizing = setPoint;

				// The characterizer can return points outside 0..100, so its output is clamped
				// before the nonlinear stages.
				if(afterCharacterizing > 100)
					afterCharacterizing = 100;
				else if(afterCharacterizing < 0)
					afterCharacterizing = 0;

				// Deadband, then stiction, then lead-lag; each holds state, so reading this
				// property advances the valve one step and changes later reads.
				double afterDeadband = deadband.GetActualValue(afterCharacterizing);
				double afterStiction = stiction.GetActualValue(afterDeadband);
				double afterLeadLag = leadlag.GetNextOutput(afterStiction);

				return afterLeadLag;
			}
		}

		public double EffectiveOpening
		{
			get
			{
				//X軸表外部輸入(透過characterizer以後)之開度
				double openingX = ActualPosition / 100;

				//Y軸表(實際反應的)流體量開度
				double openingY;
				switch(flowCharacteristic)
				{
					//conversion of linear input to exponential output
					case FlowCharacteristic.EqualPercentage:
						// Maps 0..1 onto 0..100 along an exponential curve with a = 3: x = 0.5
						// gives (e^1.5 - 1)/(e^3 - 1)*100, about 18.2.
						openingY = (Math.Exp(openingX * a) - 1) / (Math.Exp(a) - 1) * 100;
						break;
					//this case = a special case of 0 < ratio y/x is infinity @ x=0.
					case FlowCharacteristic.QuickOpening:
						// Square root opens fast near closed: x = 0.25 already gives 50.
						openingY = Math.Pow(openingX, 0.5) * 100;
						break;
					default:
						openingY = openingX * 100;
						break;
				}
				return openingY;
			}
		}

		public double FlowRate
		{
			get
			{
				// Converts the effective opening percentage into engineering flow units: maxFlow
				// 200 at 25% gives 50.
				double flow = maxFlow * EffectiveOpening / 100;
				return flow;
			}
		}

		/// <summary>
		/// Applies the controller output, then reads FlowRate, which advances the lead-lag state
		/// once.
		/// </summary>
		public double GetNextFlowRate(double setPoint)
		{
			SetPoint = setPoint;		//Valve Open-Percent (0-100)
			return FlowRate;
		}

		public double GetPositionForFlowRate(double desiredFlowRate)
		{
			double x = desiredFlowRate / maxFlow;
			double currentOpening;
			switch(flowCharacteristic){
					//conversion of linear input to exponential output
				case FlowCharacteristic.EqualPercentage:
					// Inverts the equal-percentage curve, so a flow of 18.2% of maxFlow maps back
					// to a position near 50. Zero maxFlow makes x infinite or NaN.
					currentOpening = Utils.Ln(x * (Math.Exp(a) - 1) + 1) * 100 / a;
					break;
					//this case = a special case of 0 < ratio y/x is infinity @ x=0.
				case FlowCharacteristic.QuickOpening:
					// Squares the flow fraction to undo the square-root curve, so half flow needs
					// a position of 25.
					currentOpening = Math.Pow(desiredFlowRate / maxFlow, 2) * 100;
					break;
				default:
					currentOpening = (desiredFlowRate / maxFlow) * 100;
					break;
			}
			return currentOpening;
		}
	}
}
