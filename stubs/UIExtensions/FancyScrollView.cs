// Stand-in for the scroll-view UI library (UnityEngine.UI.Extensions), written from the examples'
// calls: a view that shows the items around its position in a fixed set of cells, and its cells.
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public class FancyScrollViewNullContext { }

    public class FancyScrollView<TData, TContext> : MonoBehaviour where TContext : class
    {
        /// <summary>The cells, laid out by the scene; each shows one item.</summary>
        [SerializeField] protected List<FancyScrollViewCell<TData, TContext>> cells = new List<FancyScrollViewCell<TData, TContext>>();
        [SerializeField] protected float cellInterval = 0.2f;

        protected List<TData> cellData = new List<TData>();
        protected TContext context;
        float currentPosition;

        protected void SetContext(TContext context)
        {
            this.context = context;
            foreach (var cell in cells) cell.SetContext(context);
        }

        protected void Awake()
        {
            foreach (var cell in cells) cell.SetContext(context);
        }

        protected void UpdateContents() => UpdatePosition(currentPosition);

        /// <summary>Cell i shows the item at the whole position plus i, placed by its distance from the position.</summary>
        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            var first = (int)System.Math.Floor(position);
            for (var i = 0; i < cells.Count; i++)
            {
                var index = first + i;
                var cell = cells[i];
                var hasItem = index >= 0 && index < cellData.Count;
                cell.gameObject.SetActive(hasItem);
                if (!hasItem) continue;
                cell.DataIndex = index;
                cell.UpdateContent(cellData[index]);
                cell.UpdatePosition(0.5f + (index - position) * cellInterval);
            }
        }
    }

    public class FancyScrollView<TData> : FancyScrollView<TData, FancyScrollViewNullContext> { }

    public class FancyScrollViewCell<TData, TContext> : MonoBehaviour where TContext : class
    {
        public int DataIndex { get; set; }
        protected TContext context;

        public virtual void SetContext(TContext context) => this.context = context;
        public virtual void UpdateContent(TData itemData) { }
        public virtual void UpdatePosition(float position) { }
    }

    public class FancyScrollViewCell<TData> : FancyScrollViewCell<TData, FancyScrollViewNullContext> { }
}
