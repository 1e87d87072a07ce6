namespace PelvaLix
{
	/// <summary>
	/// The kinds of process that Process(ProcessType) sets up.
	/// </summary>
	public enum ProcessType
	{
		UserDefined,
		Conveyor,
		Temperature,
		Flow,
		DrumLevel,
		TankLevel
	}

	/// <summary>
	/// The rules that Tuner.Tune applies.
	/// </summary>
	public enum TuningRule
	{
		Ziegler,
		CohenCoon,
		Lambda,
		DeadTime
	}

	/// <summary>
	/// The inherent flow characteristic of a control valve.
	/// </summary>
	public enum FlowCharacteristic
	{
		Linear,
		QuickOpening,
		EqualPercentage
	}
}
