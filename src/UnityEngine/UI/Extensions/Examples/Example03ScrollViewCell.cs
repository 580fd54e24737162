/*
 * Shows one DTO's message and maps scroll position onto a frozen "scroll" animation.
 */
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03ScrollViewCell : FancyScrollViewCell<Example03CellDto>
	{
		/// <summary>
		/// Hashed once, so Play needs no string lookup on every call.
		/// </summary>
		readonly int scrollTriggerHash = Animator.StringToHash("scroll");

#pragma warning disable CS0649
		[SerializeField] Animator animator;
		[SerializeField] Text message;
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

		public override void UpdateContent(Example03CellDto itemData)
		{
			message.text = itemData.Message;
		}

		/// <summary>
		/// Called when the position is updated.
		/// </summary>
		public override void UpdatePosition(float position)
		{
			// Jumps to normalized time position in the "scroll" state, then sets speed to 0.
			// Position 0.5 therefore holds the midpoint pose, and only scrolling changes it.
			animator.Play(scrollTriggerHash, -1, position);
			animator.speed = 0;
		}
	}
}
