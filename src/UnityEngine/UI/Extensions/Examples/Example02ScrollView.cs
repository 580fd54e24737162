/*
 * Binds the controller's position and item-selected events, and installs a context whose
 * OnPressedCell callback cells can invoke. Pressing a cell scrolls to it and marks it selected,
 * and selection from the controller also updates SelectedIndex. UpdateContents redraws after every
 * change.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollView : FancyScrollView<Example02CellDto, Example02ScrollViewContext>
	{
#pragma warning disable CS0649
		[SerializeField] private ScrollPositionController scrollPositionController;
#pragma warning restore CS0649

		void Awake()
		{
			scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
			scrollPositionController.OnItemSelected.AddListener(CellSelected);
			SetContext(new Example02ScrollViewContext
			{
				OnPressedCell = OnPressedCell
			});
			// The context is set before base.Awake runs, so it is already in place during the base
			// initialisation.
			base.Awake();
		}

		public void UpdateData(List<Example02CellDto> data)
		{
			cellData = data;
			scrollPositionController.SetDataCount(cellData.Count);
			UpdateContents();
		}

		void OnPressedCell(Example02ScrollViewCell cell)
		{
			// Scrolls to the pressed cell's data index with 0.4 as the duration argument, then
			// records that index as selected and redraws.
			scrollPositionController.ScrollTo(cell.DataIndex, 0.4f);
			context.SelectedIndex = cell.DataIndex;
			UpdateContents();
		}

		void CellSelected(int cellIndex)
		{
			context.SelectedIndex = cellIndex;
			UpdateContents();
		}
	}
}
