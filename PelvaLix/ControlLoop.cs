using Controller;

namespace PelvaLix
{
	/// <summary>
	/// ControlLoop represents a feedback control loop, with a process and a 
	/// controller. It also contains a control valve.
	/// 
	/// By convention, the process and valve have the same units of flow (for example, 
	/// gallons per minute), and thus can be considered to be a single system.
	/// 	
	/// The controller calculates a value for the valve which will be used to change
	/// the process, which in turn changes the process variable (PV). This cycle
	/// continues to occur (see GetNextPV), with the idea that for each cycle the PV
	/// gets closer to the SP, according to a looseness factor.
	/// 
	/// Calling the Execute function starts the ControlLoop, and inside this function we
	/// also calculate a new, modified PV based on filters and disturbances.
	/// 
	/// </summary>
	public class ControlLoop
	{
		PID_Controller	controller;
		Process     process;
		ControlValve        valve;
		Disturbance		disturbance;
		Filter     filter;

		/// <summary>
		/// Fraction of the PV span allowed beyond PVmin and PVmax before clamping.
		/// </summary>
		double pvMargin = 0.05;		//5%
		
		/// <summary>
		/// ControlLoop can be constructed with no arguments.
		/// 
		/// The initial controller, process, valve, etc are all with the
		/// default settings.
		/// </summary>
		public ControlLoop()
		{
			controller = new PID_Controller();
			process = new Process();
			valve = new ControlValve();
			disturbance = new Disturbance();
			filter = new Filter();
		}

		/// <summary>
		/// Execute one control cycle
		/// </summary>
		public void Execute()
		{
			//Filter the Process Variable (PV)
			// The filter holds state, so exactly one call is made per cycle to advance it in step
			// with the loop.
			double filteredPV = filter.GetNextOutput(process.PV);

			//PV上下限ouver-span為1.05
			if(filteredPV > (controller.PVmax + controller.PVspan * pvMargin)){
				filteredPV = controller.PVmax + controller.PVspan * pvMargin;
				process.PV = filteredPV;
			}else if(filteredPV< (controller.PVmin - controller.PVspan * pvMargin)){
				filteredPV = controller.PVmin - controller.PVspan * pvMargin;
				process.PV = filteredPV;
			}

			//Calculate next Controller Output (CO)
			//Set Point has been assigned within controller, just pass PV
			// The controller receives the clamped, filtered PV rather than the raw process value.
			double CO = controller.GetNextCO(filteredPV);

			//Calculate the next Flow Rate (based on CO). 
			//This actually sets ControlValve's Set Point
			// Sets the valve position from CO and steps its dynamics once per cycle.
			double V = valve.GetNextFlowRate(CO);

			//Add disturbance
			double extrand = disturbance.GetDisturbance();

			// The disturbance is added in flow units, which is consistent because process and
			// valve share units.
			double outputFlow = V + extrand;

			//Calculate and set next Process Variable (PV)
			process.GetNextPV(outputFlow);
		}


		/// <summary>
		/// access to controller
		/// </summary>
		public PID_Controller Controller
		{
			get {return controller;}
		}

		/// <summary>
		/// access to process
		/// </summary>
		public Process Process
		{
			get {return process;}
		}

		/// <summary>
		/// access to control valve
		/// </summary>
		public ControlValve Valve
		{
			get {return valve;}
		}

		/// <summary>
		/// access to disturbance
		/// </summary>
		public Disturbance Disturbance
		{
			get {return disturbance;}
		}

		/// <summary>
		/// access to the filter
		/// </summary>
		public Filter Filter
		{
			get {return filter;}
		}

		/// <summary>
		/// Set Point in SP engineering units.
		/// 
		/// Will take effect on next call to Execute().
		/// </summary>
		public double SP
		{
			set{controller.SP=value;}
			get{return controller.SP;}
		}

		/// <summary>
		/// Process variable, in engineering units.
		/// 
		/// Will be overwritten by next call to Execute().
		/// </summary>
		public double PV
		{
			// Writes the controller's PV rather than the process's, so the next Execute replaces
			// it from the process.
			set{controller.PV = value;}
			get{return controller.PV;}
		}

		/// <summary>
		/// Controller output
		/// </summary>
		public double CO
		{
			set{controller.CO = value;}
			get{return controller.CO;}
		}

		public double FlowRate
		{
			get{return valve.FlowRate;}
		}

		/// <summary>
		/// PV 上下限範圍的ouver-span比率
		/// </summary>
		public double PVmargin
		{
			get{return pvMargin;}
			set{pvMargin=value;}
		}
	}
}
