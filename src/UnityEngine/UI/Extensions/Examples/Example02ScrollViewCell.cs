/*
 * Shows one DTO's message, marks itself while its data index is the context's selected index, and
 * hands a press to the context's OnPressedCell callback.
 */
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollViewCell : FancyScrollViewCell<Example02CellDto, Example02ScrollViewContext>
	{
		readonly int scrollTriggerHash = Animator.StringToHash("scroll");

#pragma warning disable CS0649
		[SerializeField] Animator animator;
		[SerializeField] Text message;
		[SerializeField] Image image;
#pragma warning restore CS0649

		public override void UpdateContent(Example02CellDto itemData)
		{
			message.text = itemData.Message;

			if (context != null)
			{
				var isSelected = context.SelectedIndex == DataIndex;
				image.color = isSelected ? new Color(1, 0.6f, 0.6f, 1) : new Color(1, 1, 1, 0.77f);
			}
		}

		public override void UpdatePosition(float position)
		{
			animator.Play(scrollTriggerHash, -1, position);
			animator.speed = 0;
		}

		public void OnPressedCell()
		{
			if (context != null)
			{
				context.OnPressedCell(this);
			}
		}
	}
}
