/*
 * Shared by the scroll view and its cells: a press callback and the selected data index.
 */
using System;

namespace UnityEngine.UI.Extensions.Examples
{
	/// <summary>
	/// Stores contextual information that affects the display of cells.
	/// </summary>
	public class Example02ScrollViewContext
	{
		public Action<Example02ScrollViewCell> OnPressedCell;
		public int SelectedIndex;
	}
}
