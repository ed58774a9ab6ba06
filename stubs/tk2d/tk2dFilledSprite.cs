// Stand-in for the project's tk2dFilledSprite (2D Toolkit is not here): a sprite that keeps its fill value.
public class tk2dFilledSprite : tk2dSprite
{
    public float fillValue = 1f;
}
