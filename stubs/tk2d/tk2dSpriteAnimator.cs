// Stand-in for 2D Toolkit's tk2dSpriteAnimator (2D Toolkit is not here): picks clips from its library by name and keeps the one played.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
    public int DefaultClipId;
    public tk2dSpriteAnimationClip CurrentClip;

    public tk2dSpriteAnimationClip DefaultClip
    {
        get { return ClipAt(DefaultClipId); }
    }

    public int GetClipIdByName(string name)
    {
        if (Library != null && Library.clips != null)
        {
            for (int i = 0; i < Library.clips.Length; i++)
            {
                if (Library.clips[i] != null && Library.clips[i].name == name)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    public void Play()
    {
        CurrentClip = DefaultClip;
    }

    private tk2dSpriteAnimationClip ClipAt(int id)
    {
        if (Library == null || Library.clips == null || id < 0 || id >= Library.clips.Length)
        {
            return null;
        }
        return Library.clips[id];
    }
}
