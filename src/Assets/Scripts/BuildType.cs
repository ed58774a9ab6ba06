using UnityEngine;

public class BuildType : MonoBehaviour
{
    public enum BuildTypes                                  // тип сборки, используется в Demo тесте
    {
        StandartEdition,                                    // обычная версия игры
        VendorVersion,                                      // demo
        CollectEdition,
        Loc,
        UWP
    }
    public static BuildType instance;
    public BuildTypes type;
    public bool autoSet = true;
    void Start()
    {
        // Set in Start, so code reading instance from Awake still sees null.
        instance = this;
        DontDestroyOnLoad(gameObject);
        // With autoSet on, the type chosen in the inspector is overwritten with StandartEdition.
        if (autoSet == true)                                // если автоопределение типа включено
        {
            type = BuildTypes.StandartEdition;
        }
    }
}
