/*
 * Feeds a list of cell DTOs to the scroll view. Awake subscribes UpdatePosition once to the
 * ScrollPositionController's position updates.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03ScrollView : FancyScrollView<Example03CellDto>
	{
#pragma warning disable CS0649
		[SerializeField] private ScrollPositionController scrollPositionController;
#pragma warning restore CS0649

		void Awake()
		{
			base.Awake();

			scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
		}

		public void UpdateData(List<Example03CellDto> data)
		{
			cellData = data;
			// The controller gets the new count before UpdateContents redraws the cells.
			scrollPositionController.SetDataCount(cellData.Count);
			UpdateContents();
		}
	}
}
