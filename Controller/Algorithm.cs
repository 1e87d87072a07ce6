/*
 * Enumerations of controller settings: algorithm form, P/PI/PID control mode, control direction,
 * operating mode, setpoint action, and tuner status and objective.
 */
namespace Controller
{
	public enum Algorithm : int
	{
		Noninteractive,
		Interactive,
		Parallel
	}

	public enum ControlMode : int
	{
		P,
		PI,
		PID
	}

	public enum CtlDir : int
	{
		Reverse,
		Direct
	}

	public enum Mode : int
	{
		Manual,
		Automatic,
		Cascade
	}

	public enum SPAction : int
	{
		PID,
		PI_D,
		I_PD
	}

	internal enum TunerStatus : int
	{
		Ready,
		Busy,
		Failed,
		Completed
	}

	internal enum TuningObjective : int
	{
		Slow,
		Regular,
		Fast
	}
}
