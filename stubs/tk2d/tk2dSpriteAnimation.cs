// Stand-in for 2D Toolkit's tk2dSpriteAnimation (2D Toolkit is not here): the library of clips a scene gives it.
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}
