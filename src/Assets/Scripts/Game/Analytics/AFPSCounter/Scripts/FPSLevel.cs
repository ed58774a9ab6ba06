namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Stored as a byte; Normal is zero and so the default value.
	/// </summary>
	public enum FPSLevel : byte
	{
		/// <summary>
		/// FPS levels error markup is not used.
		/// </summary>
		Normal,
		
		/// <summary>
		/// If FPS level error markup used, current FPS are equal or lower than warning FPS.
		/// </summary>
		Warning,
		
		/// <summary>
		/// If FPS level error markup used, current FPS are equal or lower than critical FPS.
		/// </summary>
		Critical
	}
}
