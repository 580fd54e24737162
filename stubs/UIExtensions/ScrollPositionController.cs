// Stand-in for the scroll-view UI library's ScrollPositionController (UnityEngine.UI.Extensions):
// ScrollTo moves the position to an item over a time as frames pass, reporting each step, and
// selects the item at the end; OnDrag moves it at once.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class ScrollPositionController : MonoBehaviour
    {
        public UnityEvent<float> OnUpdatePosition = new UnityEvent<float>();
        public UnityEvent<int> OnItemSelected = new UnityEvent<int>();

        int dataCount;
        float position, from, elapsed, duration;
        int target = -1;

        public void SetDataCount(int count) => dataCount = count;

        public void ScrollTo(int index, float duration)
        {
            target = (int)Clamp(index);
            from = position;
            elapsed = 0;
            this.duration = duration;
        }

        /// <summary>The drag, as the UI delivers it: the position moves by that many items.</summary>
        public void OnDrag(int items)
        {
            position = Clamp(position + items);
            OnUpdatePosition.Invoke(position);
            OnItemSelected.Invoke((int)position);
        }

        float Clamp(float index) => System.Math.Clamp(index, 0, System.Math.Max(dataCount - 1, 0));

        void Update()
        {
            if (target < 0) return;
            elapsed += Time.deltaTime;
            position = Mathf.Lerp(from, target, duration <= 0 ? 1 : elapsed / duration);
            OnUpdatePosition.Invoke(position);
            if (elapsed < duration) return;
            var selected = target;
            target = -1;
            OnItemSelected.Invoke(selected);
        }
    }
}
