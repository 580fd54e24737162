/*
 * Holds the text that one scroll-view cell displays.
 */
namespace UnityEngine.UI.Extensions.Examples
{
	public class Example01CellDto
	{
		public string Message;
	}
}
