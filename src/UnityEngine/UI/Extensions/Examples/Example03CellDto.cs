/*
 * Holds the text that one scroll-view cell displays.
 */
namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03CellDto
	{
		public string Message;
	}
}
