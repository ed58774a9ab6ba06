using DDay;
using TimeManagerEngine;
using UnityEngine;

/// <summary>
/// Turns named events into tutorial step launches, one launch per step for each manager Start.
/// </summary>
public class DDTutorialEventManager : MonoBehaviour
{
    TutorialImplementation implementation;
    /// <summary>
    /// These static flags belong to this class alone, separate from DD2TutorialEventManager's.
    /// Start resets them.
    /// </summary>
    static bool isPterodactilIsKill = false;
    static bool isLizardActivation = false;
    static bool isClawActivation = false;
    void Start()
    {
        isClawActivation = isLizardActivation = isPterodactilIsKill = false;
        // Pool events feed the same handler. OnDestroy unsubscribes, so a destroyed manager is not
        // called.
        DDObjectsPool.LizardActivate += DDTutorialEvent;
        DDObjectsPool.ClawActivate += DDTutorialEvent;
        
    }

    void OnDestroy()
    {
        DDObjectsPool.LizardActivate -= DDTutorialEvent;
        DDObjectsPool.ClawActivate -= DDTutorialEvent;
    }

    /// <summary>
    /// Способ отправки сообщений сообщения в обучение, часть мини игр и скриптов работает с помощью этого метода
    /// </summary>
    /// <param name="eventName">название события</param>
    public void DDTutorialEvent(string eventName)
    {
        switch (eventName)
        {
            // Repeats after the first are ignored. The flag is set even when no object is found,
            // so a missing step is not retried.
            case "PterodactilIsKill":
                //У блядских скриптов вызывалось чуть ли ни по 20 разуф за секунду, исправили этот говнокод
                if (isPterodactilIsKill)
                    break;
                implementation = FindObjectOfType<DDTutorialImplementation12>();
                isPterodactilIsKill = true;
                break;
            case "LizardActivation":
                //У блядских скриптов вызывалось чуть ли ни по 20 разуф за секунду, исправили этот говнокод
                if (isLizardActivation)
                    break;
                implementation = FindObjectOfType<DDTutorialImplementation21>();
                isLizardActivation = true;
                break;
            case "ClawActivation":
                //У блядских скриптов вызывалось чуть ли ни по 20 разуф за секунду, исправили этот говнокод
                if (!isClawActivation)
                {
                    implementation = FindObjectOfType<DDTutorialImplementation34>();
                    isClawActivation = true;
                }
                break;
        }

        // Unknown names and ignored repeats leave implementation null and end at this log.
        if (implementation != null)
        {
            implementation.LaunchEvent();
            // Cleared so that a later call cannot relaunch the same step.
            implementation = null;
        }
        else
        {
            Debug.LogFormat("<color=green>{0}</color>", "объект Скрипт урока не найден.");
        }
    }
}
