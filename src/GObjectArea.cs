using UnityEngine;
using FairyGUI;

/// <summary>
/// Drop areas on the board.
/// </summary>
public static class GObjectArea
{
	/// <summary>
	/// The positions, in the parent's space, that a node of the same size can take while its
	/// centre is over this object: the object's size centred on its position. Plate.checkContainsFood
	/// tests a dragged food's xy against it.
	/// </summary>
	public static Rect getArea(this GObject obj)
	{
		return new Rect(obj.x - obj.width / 2, obj.y - obj.height / 2, obj.width, obj.height);
	}
}
