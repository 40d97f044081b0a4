/*
 * Restarts a tween from its beginning; a null tweener is ignored.
 */
using UnityEngine;

public static class UITweenerExtension
{
    public static void playTween(this UITweener tween)
    {
        if (tween == null)
        {
            return;
        }

        tween.ResetToBeginning();
        tween.Play();
    }
}
