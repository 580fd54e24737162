/*
 * Holds the text that one scroll-view cell displays.
 */
namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02CellDto
	{
		public string Message;
	}
}
