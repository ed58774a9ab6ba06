/*
 * Scene-local singleton that changes the shown background by setting a named sprite from one tk2d
 * collection.
 */
using TimeManagerEngine;
using UnityEngine;

public class BackgroundManager : wqLocalSingletonBehaviour<BackgroundManager>
{
    public tk2dSpriteCollectionData backAtlas;
    public tk2dBaseSprite backSprite;

    public void LoadData(string bgName)
    {
        backSprite.SetSprite(backAtlas, bgName);
    }
}
