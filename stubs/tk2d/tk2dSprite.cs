// Stand-in for 2D Toolkit's tk2dSprite (2D Toolkit is not here): a tk2dBaseSprite that keeps state only.
public class tk2dSprite : tk2dBaseSprite
{
}
