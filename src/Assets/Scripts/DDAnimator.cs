using UnityEngine;

/// <summary>
/// скрипт отвечает за скрытие панели с ресурсами и панели с нижним левым углом. Используется одной единственной кнопкой на игровой сцене.
/// </summary>
public class DDAnimator : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the first call hides. It must match the panels' real starting state, or
    /// every toggle does the opposite.
    /// </summary>
    public bool IsOpen = true;          // переменная нужна для того, чтобы отслеживать, открыты ли панели или нет.
    public Animation hidePanel;
    public Animation bottomPanel;
    public Animator buttonAnimation;
    public bool useTweens = false;

    /// <summary>
    /// метод управляет анимацией появления и скрытия панели. Выбор работает по методу i/e. Если is Open, скрывает. Если !IsOpen - показывает
    /// </summary>
    public void OpenOrClosePanels()
    {
        // Tween mode hands the work to GameGUIManager and never touches the Animation components
        // or the button.
        if (useTweens == true)
        {
            if(IsOpen == true)
            {
                IsOpen = false;
                TimeManagerEngine.wqLocalSingletonBehaviour<TimeManagerEngine.GameGUIManager>.I.Hide(false);
            }
            else
            {
                IsOpen = true;
                TimeManagerEngine.wqLocalSingletonBehaviour<TimeManagerEngine.GameGUIManager>.I.Show(false);
            }
        }
        else
        {
            if (IsOpen == true)                                         // если панель открыта
            {
                // The clip is assigned before Play, because Play with no argument plays the
                // current clip. The clip names must exist on each Animation.
                hidePanel.clip = hidePanel.GetClip("resource_panel_hide");  // ставим на воспроизведение анимацию скрытия панели ресурсов
                bottomPanel.clip = bottomPanel.GetClip("bottom_panel_hide");// ставим на воспроизведения анимацию скрытия нижней панели
                bottomPanel.Play();                                         // воспроизведение анимации скрытия ниженй панели
                hidePanel.Play();                                           // воспроизведение анимации скрытия панели с ресурсами

                IsOpen = false;                                             // помечаем, что панель закрыта
                // The pulsing marks that the panels are hidden.
                buttonAnimation.Play("pulsation");                          // запускаем пульсацию кнопки закрытия/открытия панелей игровй сцены, анимация происходит для индикации
            }
            else                                                        // если же закрытие происходит при закрытых панелях, и необходимо их открыть
            {
                // GetClip returns null for an unknown name, so these names must match the clips on
                // the components.
                hidePanel.clip = hidePanel.GetClip("resource_panel_show");  // выставляем на показ анимацию открытия панели
                bottomPanel.clip = bottomPanel.GetClip("bottom_panel_show");// выставляем на показ анимацию открытия нижней панели

                hidePanel.Play();                                           // воспроизводим анимацию открытия панели ресурсов
                bottomPanel.Play();                                         // воспроизводим анимацию открытия нижней панели

                IsOpen = true;                                              // помечаем, что панели открыты
                // Switching to "empty" replaces the pulsation state.
                buttonAnimation.Play("empty");                              // останавливаем анимацию пульсации
            }
        }
        
    }

}
