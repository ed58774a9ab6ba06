/*
 * In-level guide window, filled once in Start for the player's current level. The header shows the
 * level number, the image comes from GuideData, and the four counts come from the level's start
 * condition in LevelDataManager. OK switches the single window manager to PausePanel.
 */
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

public class GuidePanel : wqWindowCustomClip
{
    [SerializeField] [Space(10)] 
    private GuideData _guides;
    
    [SerializeField] 
    private Text _levelNumber;

    [SerializeField] 
    private Text _guideText;

    [SerializeField] 
    private Image _guideImage;

    [SerializeField] 
    private Text _woodCount;
    [SerializeField]
    private Text _stoneCount;
    [SerializeField]
    private Text _foodCount;
    [SerializeField]
    private Text _cristallCount;

    /// <summary>
    /// Adds nothing beyond the base behaviour.
    /// </summary>
    protected override void OnStartShow()
    {
        base.OnStartShow();
    }
    
    public void Start()
    {
        _levelNumber.text = string.Format(LocalizationManager.GetLocalizedString("goal_txt_header"),
            Player.Instance.CurrentLevel );
        _guideText.text = LocalizationManager.GetLocalizedString("guide_text");
        // Levels count from 1 and images from 0, so level 1 shows image 0.
        _guideImage.sprite = _guides.GetSprite(Player.Instance.CurrentLevel - 1);
        _woodCount.text = LevelDataManager.Instance.LevelData.start_condition.wood.ToString();
        _stoneCount.text = LevelDataManager.Instance.LevelData.start_condition.stone.ToString();
        _foodCount.text = LevelDataManager.Instance.LevelData.start_condition.food.ToString();
        _cristallCount.text = LevelDataManager.Instance.LevelData.start_condition.gem.ToString();
    }

    public void OnButtonOk_Clicked()
    {
        wqSingleWindowManager.Instance.wndManager.ChangeWndTo("PausePanel", true, true, true);
    }
}
