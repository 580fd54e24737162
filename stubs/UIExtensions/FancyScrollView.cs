// Stand-in for the scroll-view UI library's FancyScrollView and FancyScrollViewCell
// (UnityEngine.UI.Extensions), written from the examples' calls: a view that shows the items around
// its position in a fixed set of cells, and its cells.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    public sealed class FancyScrollViewNullContext { }

    public class FancyScrollView<TData, TContext> : MonoBehaviour where TContext : class
    {
        /// <summary>The cells, laid out by the scene. Item i sits in cell i mod their count while it shows.</summary>
        [SerializeField] protected List<FancyScrollViewCell<TData, TContext>> cells = new List<FancyScrollViewCell<TData, TContext>>();

        protected List<TData> cellData = new List<TData>();
        protected TContext context;
        float currentPosition;

        protected void SetContext(TContext context) => this.context = context;

        /// <summary>Hands the context to the cells.</summary>
        protected void Awake()
        {
            foreach (var cell in cells) cell.context = context;
        }

        protected void UpdateContents() => UpdatePosition(currentPosition);

        /// <summary>
        /// Shows the items whose place, 0.5 at the position and one cell's share of 0..1 apart,
        /// lies in 0..1: as many as there are cells, centred on the position. The others are hidden.
        /// </summary>
        protected void UpdatePosition(float position)
        {
            currentPosition = position;
            var count = cells.Count;
            var first = (int)Math.Ceiling(position - count / 2f);
            for (var index = first; index < first + count; index++)
            {
                var cell = cells[(index % count + count) % count];
                var hasItem = index >= 0 && index < cellData.Count;
                cell.gameObject.SetActive(hasItem);
                if (!hasItem) continue;
                cell.DataIndex = index;
                cell.UpdateContent(cellData[index]);
                cell.UpdatePosition(0.5f + (index - position) / count);
            }
        }
    }

    public class FancyScrollView<TData> : FancyScrollView<TData, FancyScrollViewNullContext> { }

    public class FancyScrollViewCell<TData, TContext> : MonoBehaviour where TContext : class
    {
        public int DataIndex { get; internal set; }
        protected internal TContext context;

        public virtual void UpdateContent(TData itemData) { }
        public virtual void UpdatePosition(float position) { }
    }

    public class FancyScrollViewCell<TData> : FancyScrollViewCell<TData, FancyScrollViewNullContext> { }
}
