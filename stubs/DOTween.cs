// Stand-in for DOTween (DG.Tweening): DOFade moves an image's alpha to the target over the
// duration as the engine's frames pass.
using Stubs;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOFade(this Image target, float endValue, float duration)
        {
            var start = target.color.a;
            var elapsed = 0f;
            void Step(float dt)
            {
                elapsed += dt;
                var c = target.color;
                c.a = Mathf.Lerp(start, endValue, duration <= 0 ? 1 : elapsed / duration);
                target.color = c;
                if (elapsed >= duration) Engine.Ticked -= Step;
            }
            Engine.Ticked += Step;
        }
    }
}
