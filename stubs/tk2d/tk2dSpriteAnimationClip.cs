// Stand-in for 2D Toolkit's tk2dSpriteAnimationClip (2D Toolkit is not here): a clip's name.
public class tk2dSpriteAnimationClip
{
    public string name;
}
