// Stand-in for the project's tk2dSpriteButton (2D Toolkit is not here): keeps its button state, under both spellings of the state names.
using UnityEngine;

public class tk2dSpriteButton : MonoBehaviour
{
    public enum eButtonState
    {
        kNormal = 0,
        kDisabled = 1,
        normal = kNormal,
        disabled = kDisabled
    }

    public eButtonState ButtonState = eButtonState.kNormal;
}
