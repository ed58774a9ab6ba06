/*
 * Serializable starting resource counts for one level's guide (food, wood, stone and colb), set in
 * the Inspector and read through get-only properties.
 */
using UnityEngine;

[System.Serializable]
public class LevelGuide
{
    [SerializeField]
    private int _foodCount;
    [SerializeField]
    private int _woodCount;
    [SerializeField]
    private int _stoneCount;
    [SerializeField]
    private int _colbCount;

    public int FoodCount
    {
        get { return _foodCount; }
    }
    public int WoodCount
    {
        get { return _woodCount; }
    }
    public int StoneCount
    {
        get { return _stoneCount; }
    }
    public int ColbCount
    {
        get { return _colbCount; }
    }
}
