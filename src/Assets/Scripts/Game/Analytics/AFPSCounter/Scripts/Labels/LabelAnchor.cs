namespace CodeStage.AdvancedFPSCounter.Labels
{
	/// <summary>
	/// Describes UI anchors.
	/// </summary>
	public enum LabelAnchor : byte
	{
		/// <summary>
		/// Declaration order sets the byte values; reordering changes the meaning of any stored
		/// anchor.
		/// </summary>
		UpperLeft,
		UpperRight,
		LowerLeft,
		LowerRight,
		UpperCenter,
		LowerCenter
	}
}
