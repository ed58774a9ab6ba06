/*
 * Guide window. Start creates one button per level guide in the data asset, numbered 0 upward in
 * list order, and then displays guide 0. Each button shows its guide's image, localized text and
 * resource counts. The two OK handlers hide the window through either the meta map's or the main
 * menu's window manager, so the one that fits the hosting scene must be wired.
 */
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

public class GuideController : wqWindowCustomClip
{
    [SerializeField]
    private GuideData _guideData;
    
    [SerializeField]
    private Transform _guideParent;
    
    [SerializeField]
    private Image _guideLevelImage;
    
    [SerializeField]
    private Text _guideText;

    [SerializeField]
    private GameObject _buttonPrefab;

    [SerializeField]
    [Header("Resources")]
    private Text _woodCount;
    [SerializeField]
    private Text _foodCount;
    [SerializeField]
    private Text _ironCount;
    [SerializeField]
    private Text _colbCount;

    [SerializeField] private GameObject Shadow;
    
    private tk2dCamera _camera;
    private RectTransform _rectTransform;
    
    private void Start()
    {
        int i = 0;
        // The counter follows list position, so button i shows Guides[i] and the image at the same
        // index of the data asset.
        foreach (var guide in _guideData.Guides)
        {
            GameObject button = Instantiate(_buttonPrefab, _guideParent);
            button.GetComponent<GuideButton>().SetInformation(i);
            i++;
        }
        ShowGuide(0);
    }

    public void ShowGuide(int guideNumber)
    {
        // guideNumber must be valid both for Guides and for the image paths, which run parallel.
        LevelGuide guide = _guideData.Guides[guideNumber];
        
        _guideLevelImage.sprite = _guideData.GetSprite(guideNumber);
        _guideText.text = LocalizationManager.GetLocalizedString("guide_text");
        
        _foodCount.text = guide.FoodCount.ToString();
        _woodCount.text = guide.WoodCount.ToString();
        // The iron text field shows the guide's stone count.
        _ironCount.text = guide.StoneCount.ToString();
        _colbCount.text = guide.ColbCount.ToString();
    }

    public void OnButtonClick_Ok()
    {
        MetaMapManager.Instance.windowManager.HideWnd(this, true, false);
    }

    public void OnButtonClick_Ok_InMainMenu()
    {
        MainMenuManager.Instance.windowManager.HideWnd(this, true, false);
    }
}
