using FairyGUI;

using EducationUI;

/// <summary>
/// A free gem gift waiting on a plate, like Gourmet: a tap opens it in GastronomeWindow, which
/// moves the gift to Stay and to the side button, and the gift leaves the plate.
/// </summary>
public class FreeGemGift : PlateFillUnit
{
	FreeGemGiftConfig _freeGemGiftConfig;

	public override PlateFillType fillType
	{
		get { return PlateFillType.FreeGemGift; }
	}

	protected override void prepareCreate()
	{
		base.prepareCreate();
		_freeGemGiftConfig = (FreeGemGiftConfig)_config["config"];
	}

	protected override GComponent createFillNode()
	{
		GourmetNode giftNode = GourmetNode.CreateInstance();
		giftNode.name = "freeGemGiftNode";
		return giftNode;
	}

	protected override void createExtraParts()
	{
		base.createExtraParts();
		node.onClick.Add(onClick);
		mainData.createFreeGemGiftSuccess(_freeGemGiftConfig);
	}

	protected override void deleteExtraParts()
	{
		node.onClick.Remove(onClick);
		base.deleteExtraParts();
	}

	public void resetFreeGemGiftConfig(FreeGemGiftConfig freeGemGiftConfig)
	{
		_freeGemGiftConfig = freeGemGiftConfig;
	}

	void onClick()
	{
		if (deleteLater)
		{
			return;
		}
		leavePlate();
		PopupManager.Instance.ShowWindow(new GastronomeWindow(_freeGemGiftConfig));
	}
}
