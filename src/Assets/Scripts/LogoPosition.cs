using UnityEngine;

public class LogoPosition : MonoBehaviour
{
    private Vector2 _positionForWideScreen = new Vector2(350, 0);
    // Start is called before the first frame update
    void Start()
    {
        // The logo moves only above aspect 1.8. Otherwise its layout position stays.
        if (Camera.main.aspect > 1.8f)
        {
            GetComponent<RectTransform>().anchoredPosition = _positionForWideScreen;
        }
    }
}
