/*
 * Serializable pair linking an EnvironmentType to its prefab, editable in the Inspector and read
 * through get-only properties.
 */
using TimeManagerEngine;
using UnityEngine;

[System.Serializable]
public class EnvironmentPrefab 
{
    [SerializeField]
    private EnvironmentType _environmentType;
    public EnvironmentType EnvironmentType
    {
        get { return _environmentType; }
    }

    [SerializeField]
    private GameObject _environmentPrefab;
    public GameObject EnvirnmentPrefab
    {
        get { return _environmentPrefab; }
    }
}
