using FairyGUI;

/// <summary>
/// A unit that sits on a plate (Food, Gourmet, FreeGemGift, Newspaper). Food makes and places its
/// own node. The other fills are made with the parameters "config" and "plate": createFillNode
/// makes their node, which goes on the board, and they take that plate, which places the node.
/// </summary>
public class PlateFillUnit : Unit
{
	public virtual PlateFillType fillType
	{
		get { return PlateFillType.None; }
	}

	/// <summary>
	/// The plate a non-food fill was made on (null for foods).
	/// </summary>
	protected Plate fillPlate { get; private set; }

	bool _ownNode;

	/// <summary>
	/// Makes the node of a non-food fill; Food keeps the default null and makes its own.
	/// </summary>
	protected virtual GComponent createFillNode()
	{
		return null;
	}

	protected override void createNode()
	{
		base.createNode();
		GComponent fillNode = createFillNode();
		if (fillNode == null)
		{
			return;
		}
		node = fillNode;
		_ownNode = true;
		Table table = (Table)unitMgr.table;
		table.boardNode.AddChild(node);

		object plate = null;
		_config.TryGetValue("plate", out plate);
		fillPlate = plate as Plate;
		if (fillPlate != null)
		{
			node.size = fillPlate.node.size;
			fillPlate.setFill(this);
			reloadSizeView();
		}
	}

	protected override void deleteExtraParts()
	{
		if (fillPlate != null && fillPlate.fillUnit == this)
		{
			fillPlate.setFill(null);
		}
		base.deleteExtraParts();
	}

	/// <summary>
	/// Removes a node made by createFillNode (Food removes its own before calling here).
	/// </summary>
	protected override void deleteNode()
	{
		if (node != null && _ownNode)
		{
			node.RemoveFromParent();
			node.Dispose();
		}
		base.deleteNode();
	}

	/// <summary>
	/// Frees the plate at once and has UnitManager delete this fill on its next update.
	/// </summary>
	protected void leavePlate()
	{
		if (fillPlate != null && fillPlate.fillUnit == this)
		{
			fillPlate.setFill(null);
		}
		deleteLater = true;
	}

	/// <summary>
	/// Lays the node out again after the plate moved or resized.
	/// </summary>
	public virtual void reloadSizeView()
	{
	}
}
