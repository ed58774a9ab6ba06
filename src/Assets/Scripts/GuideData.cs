/*
 * Asset holding level guides and, in the same order, the Resources path of each guide's image.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "GuideData",menuName = "ScriptableObjects/GuideData")]
public class GuideData : ScriptableObject
{
    [SerializeField]
    private List<LevelGuide> _guides;
    public List<LevelGuide> Guides
    {
        get { return _guides; }
    }

    [SerializeField]
    [HideInInspector]
    private string[] _imagesPaths;

    public Sprite GetSprite(int id)
    {
        // Loads the image from Resources on each call. An index past the paths array throws.
        return Resources.Load<Sprite>(_imagesPaths[id]);
    }
}
