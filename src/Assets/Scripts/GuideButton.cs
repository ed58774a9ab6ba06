/*
 * One entry in the guide list. SetInformation stores a zero-based guide number, labels the button
 * with the localized header for that number plus one, and routes clicks to
 * GuideController.ShowGuide.
 */
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

public class GuideButton : MonoBehaviour
{
    [SerializeField]
    private Text _levelName;
    
    private int _guideNumber;
    
    private GuideController _guideController;
    
    public void SetInformation(int number)
    {
        _guideNumber = number;
        // Number 4 means level 5. With a maximum available level of 3, the button becomes
        // non-interactable.
        if (_guideNumber + 1 > Player.I.MaxAvailableLevel)
        {
            GetComponent<Button>().interactable = false;
        }

        _levelName.text = string.Format(LocalizationManager.GetLocalizedString("goal_txt_header"), _guideNumber + 1);
        
        _guideController = FindObjectOfType<GuideController>();
        
        GetComponent<Button>().onClick.AddListener(OpenGuide);
    }

    public void OpenGuide()
    {
        _guideController.ShowGuide(_guideNumber);
    }
}
