/*
 * At start, builds twenty DTOs with messages "Cell 0" to "Cell 19" and passes the list to the
 * scroll view.
 */
using System;
using System.Linq;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02Scene : MonoBehaviour
	{
#pragma warning disable CS0649
		[SerializeField] private Example02ScrollView scrollView;
#pragma warning restore CS0649

		void Start()
		{
			var cellData = Enumerable
				.Range(0, 20)
				.Select(i => new Example02CellDto { Message = $"Cell {i}" })
				.ToList();

			scrollView.UpdateData(cellData);
		}
	}
}
