/*
 * Supplies the sprite animation library for an object: waterlilies get the serialized one, and
 * every other object gets null.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class AnimationsLibsManager : wqGlobalSingletonBehaviour<AnimationsLibsManager>
    {
        [SerializeField]
        private tk2dSpriteAnimation waterlilySpriteAnimation;

        public tk2dSpriteAnimation GetSpriteAnimationForObj(BaseObject obj)
        {
            if (obj.IsWaterlily)
            {
                return waterlilySpriteAnimation;
            }

            return null;
        }
    }
}
