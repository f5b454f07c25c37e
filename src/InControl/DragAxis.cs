/*
 * Drag directions allowed: both axes, horizontal only or vertical only, as 0, 1 and 2.
 */
namespace InControl
{
	public enum DragAxis	
	{
		Both       = 0,
		Horizontal = 1,
		Vertical   = 2
	}
}
