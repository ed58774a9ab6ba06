using UnityEngine;
using TimeManagerEngine;

public class DDPickAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        tk2dSpriteAnimator tk2dSpriteAnimator = this.GetComponent<tk2dSpriteAnimator>();
        if (Player.I.snow == 1)
        {
            tk2dSpriteAnimator.DefaultClipId = tk2dSpriteAnimator.GetClipIdByName(tk2dSpriteAnimator.DefaultClip.name + "_snow");
        }
        tk2dSpriteAnimator.Play();
    }
}
