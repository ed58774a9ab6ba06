namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Operation modes for ExtraCounter.
	/// </summary>
	public enum OperationMode : byte
	{
		/// <summary>
		/// ExtraCounters won't be enabled nor disabled automatically.
		/// </summary>
		Disabled,
		
		/// <summary>
		/// ExtraCounters will be enabled/disabled according to selected mode:
		/// </summary>
		Background,
		
		/// <summary>
		/// ExtraCounters will ONLY be running/visible/sampling in the NOT selected mode.
		/// For example, if you're running ExtraCounter only in Background mode, it won't visible or calculating FPS on main screens.
		/// And vice versa.
		/// </summary>
		Normal
	}
}
