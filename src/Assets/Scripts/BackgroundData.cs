/*
 * Asset holding arrays indexed by the same background id: a Resources path for each background
 * sprite, a path for its mask, and a flag telling whether an effect is needed.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BackgroundData", menuName = "ScriptableObjects/BackgroundData")]
public class BackgroundData : ScriptableObject
{
    [SerializeField]
    [HideInInspector]
    private string[] _backgroundsPaths;
    [SerializeField]
    [HideInInspector]
    private string[] _masksPaths;
    [SerializeField]
    private bool[] _needEffect;

    public Sprite GetBackgroundSprite(int id)
    {
        // Loads from Resources on every call. An id outside the array throws
        // IndexOutOfRangeException.
        return Resources.Load<Sprite>(_backgroundsPaths[id]);
    }

    public Sprite GetMaskSprite(int id)
    {
        return Resources.Load<Sprite>(_masksPaths[id]);
    }

    public bool NeedEffect(int id)
    {
        return _needEffect[id];
    }
}
