using UnityEngine;
using FairyGUI;

using EducationUI;

/// <summary>
/// The board unit. Its node is the main node's table; boardNode is the cutting board that holds
/// the plate slots and the foods.
/// </summary>
public class Table : Unit
{
	public GComponent boardNode { get; private set; }

	protected override void createNode()
	{
		base.createNode();
		node = mainNode.tableNode;
		boardNode = mainNode.tableNode.cuttingBoardNode;
	}

	protected override void deleteNode()
	{
		boardNode = null;
		base.deleteNode();
	}

	/// <summary>
	/// True when a food dropped at pos (its xy in parent's space) has its centre over the visible
	/// trash button. Foods take their plate's size, so half a plate is added to reach the centre.
	/// </summary>
	public bool checkTrashArea(Vector2 pos, GComponent parent)
	{
		GComponent trash = mainNode.tableNode.trashBtn;
		if (trash == null || !trash.visible)
		{
			return false;
		}
		Vector2 centre = pos;
		Unit[] plates = unitMgr.plates;
		if (plates.Length > 0)
		{
			centre += plates[0].node.size * 0.5f;
		}
		Rect area = trash.TransformRect(new Rect(0, 0, trash.width, trash.height), parent);
		return area.Contains(centre);
	}
}
