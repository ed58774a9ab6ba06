using UnityEngine;

public class MainScreenBackGround : MonoBehaviour
{
    public GameObject BG_16_9;
    public GameObject BG_4_3;
    // Start is called before the first frame update
    void Awake()
    {
        // Below 1.5 this switches to the 4:3 background. Otherwise the scene state is left as it
        // is.
        if (Camera.main.aspect < 1.5f)
        {
            BG_16_9.SetActive(false);
            BG_4_3.SetActive(true);
        }
    }
}
