/*
 * Shows one DTO's message, marks itself while its data index is the context's selected index, maps
 * scroll position onto a frozen "scroll" animation, and hands a press to the context's
 * OnPressedCell callback.
 */
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollViewCell : FancyScrollViewCell<Example02CellDto, Example02ScrollViewContext>
	{
		/// <summary>
		/// Hashed once, so Play needs no string lookup on every call.
		/// </summary>
		readonly int scrollTriggerHash = Animator.StringToHash("scroll");

#pragma warning disable CS0649
		[SerializeField] Animator animator;
		[SerializeField] Text message;
		[SerializeField] Image image;
#pragma warning restore CS0649

		void Start()
		{
			// The anchors stretch the cell over its parent with zero offset before the first pose
			// is applied.
			var rt = transform as RectTransform;
			rt.anchorMax = Vector2.one;
			rt.anchorMin = Vector2.zero;
			rt.anchoredPosition3D = Vector3.zero;
			UpdatePosition(0);
		}

		public override void UpdateContent(Example02CellDto itemData)
		{
			message.text = itemData.Message;

			// The selected cell is tinted and opaque; the others stay white and partly transparent.
			if (context != null)
			{
				var isSelected = context.SelectedIndex == DataIndex;
				image.color = isSelected
					? new Color(1, 0.6f, 0.6f, 1)
					: new Color(1, 1, 1, 0.77f);
			}
		}

		/// <summary>
		/// Called when the position is updated.
		/// </summary>
		public override void UpdatePosition(float position)
		{
			animator.Play(scrollTriggerHash, -1, position);
			animator.speed = 0;
		}

		/// <summary>
		/// Called by the cell's button when it is pressed.
		/// </summary>
		public void OnPressedCell()
		{
			if (context != null)
			{
				context.OnPressedCell(this);
			}
		}
	}
}
