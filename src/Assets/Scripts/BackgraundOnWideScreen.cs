/*
 * At start, shows exactly one of three background objects, chosen from the main camera's aspect
 * ratio, and hides the other two.
 */
using UnityEngine;

public class BackgraundOnWideScreen : MonoBehaviour
{

    [SerializeField] private GameObject _backgraund_4_3;
    [SerializeField] private GameObject _backgraund_16_9;
    [SerializeField] private GameObject _backgraund_wide;
    // Start is called before the first frame update
    void Start()
    {
        // Worked cases: 4:3 is 1.333, below 1.5, so it gets the 4:3 background. 16:9 is 1.777…,
        // which is not above 1.78, so it falls through to 16:9. 21:9 is about 2.33 and gets the
        // wide one.
        if (Camera.main.aspect < 1.5)
        {
            ChooseLogo(_backgraund_4_3);
        }
        else if (Camera.main.aspect > 1.78)
        {
            ChooseLogo(_backgraund_wide);

        }
        else
        {
            ChooseLogo(_backgraund_16_9);
        }
    }

    /// <summary>
    /// Hides all three before enabling the chosen one, so only one stays active whatever the scene
    /// had enabled. All three fields must be assigned.
    /// </summary>
    private void ChooseLogo(GameObject backgraund)
    {
        _backgraund_4_3.SetActive(false);
        _backgraund_16_9.SetActive(false);
        _backgraund_wide.SetActive(false);
        backgraund.SetActive(true);
    }
}
