using UnityEngine;
using TimeManagerEngine;

public class DDPickAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        tk2dSpriteAnimator animator = this.GetComponent<tk2dSpriteAnimator>();
        if (Player.I.snow == 1)
        {
            // The snow clip must be named as the default clip plus "_snow". It replaces the
            // default before playing.
            animator.DefaultClipId = animator.GetClipIdByName(animator.DefaultClip.name + "_snow");
        }
        animator.Play();
    }
}
