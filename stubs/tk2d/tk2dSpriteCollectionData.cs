// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (2D Toolkit is not here): the sprite definitions a scene gives it, looked up by name.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

    public int GetSpriteIdByName(string name, int defaultValue)
    {
        if (spriteDefinitions != null && !string.IsNullOrEmpty(name))
        {
            for (int i = 0; i < spriteDefinitions.Length; i++)
            {
                if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
                {
                    return i;
                }
            }
        }
        return defaultValue;
    }
}
