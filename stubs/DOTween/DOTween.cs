// Stand-in for the DOTween library used by the game's scripts: a tween moves its transform over the
// engine's frames and then calls back.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal TweenCallback m_onComplete;
        public Tween OnComplete(TweenCallback action) { m_onComplete = action; return this; }
    }

    public class Tweener : Tween { }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            var tween = new Tweener();
            float start = target.localPosition.y, elapsed = 0;
            Action step = null;
            step = () =>
            {
                if (target == null) { UnityHost.Frame -= step; return; }
                elapsed += Time.deltaTime;
                Vector3 p = target.localPosition;
                // The move here is linear, while DOTween eases by default (OutQuad), so positions
                // partway through the tween differ.
                target.localPosition = new Vector3(p.x, Mathf.Lerp(start, endValue, duration <= 0 ? 1 : elapsed / duration), p.z);
                if (elapsed < duration) return;
                UnityHost.Frame -= step;
                if (tween.m_onComplete != null) tween.m_onComplete();
            };
            UnityHost.Frame += step;
            return tween;
        }
    }
}
