using UnityEngine;


namespace tk2dRuntime
{
	/// <summary>
	/// Implemented by objects that can be rebuilt when a given sprite collection changes.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		// Checks if this object contains the specific spritecollectiondata
		// Return false to exit immediately
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

		// Request for data to be rebuilt regardless of whether it needs to or not
		void ForceBuild();
	}
}
