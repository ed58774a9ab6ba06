// Stand-in for 2D Toolkit's tk2dSpriteDefinition (2D Toolkit is not here): a sprite's name.
public class tk2dSpriteDefinition
{
    public string name;
}
