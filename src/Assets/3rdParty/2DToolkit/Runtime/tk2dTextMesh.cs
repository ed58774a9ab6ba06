using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Trancate style is how the string gets droped when it's too long.
	/// </summary>
	/// <remarks>  
	/// Please note that the dots are included in the size. 
	/// Which means that a bunch of short words will be show for example "the the the..." insted of  "the the the the the the the the the"
	/// Use SetMaxCharInWidth if you wish othervise.
	/// </remarks>
	public enum tk2dTrancateStyle
	{
		/// <summary>
		/// Values follow declaration order from zero, so kNone is also what an unset field reads
		/// as.
		/// </summary>
		kNone,
		kTrancateLeft,
		kTrancateCenter,
		kTrancateRight,
	};
}
