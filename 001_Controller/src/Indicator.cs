namespace Controller
{
	#region "Перечисления"
	public enum TextPosition : int
	{
		None,
		Bottom,
		Top,
		Floating
	}

	public enum GradScale : int
	{
		None,
		Left
	}

	public enum PoiterDirection : int
	{
		Left,
		Right
	}

	public enum IndicatorType : int
	{
		Bar,
		GradScale,
		Pointer,
		PointerArray
	}
	#endregion

	#region "Делегаты для обращения к контролам на экране из внешнего потока"
	/// <summary>
	/// Takes no arguments, so a screen control passes only its method and reads current status
	/// itself once invoked on the UI thread.
	/// </summary>
	public delegate void UpdateStatusCallBack ();
	#endregion
}
