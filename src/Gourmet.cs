using FairyGUI;

using EducationUI;

/// <summary>
/// A visiting gourmet waiting on a plate (EducationData's gourmet StayPrepare). A tap opens its
/// offer in GastronomeWindow, which moves the visit to Stay and the offer to the side button, and
/// the gourmet leaves the plate.
/// </summary>
public class Gourmet : PlateFillUnit
{
	GourmetConfig _gourmetConfig;

	public override PlateFillType fillType
	{
		get { return PlateFillType.Gourmet; }
	}

	protected override void prepareCreate()
	{
		base.prepareCreate();
		_gourmetConfig = (GourmetConfig)_config["config"];
	}

	protected override GComponent createFillNode()
	{
		GourmetNode gourmetNode = GourmetNode.CreateInstance();
		gourmetNode.name = "gourmetNode";
		return gourmetNode;
	}

	protected override void createExtraParts()
	{
		base.createExtraParts();
		node.onClick.Add(onClick);
		mainData.createGourmetSuccess(_gourmetConfig);
	}

	protected override void deleteExtraParts()
	{
		node.onClick.Remove(onClick);
		base.deleteExtraParts();
	}

	/// <summary>
	/// A new visit while this gourmet still waits: it stays on its plate with the new offer.
	/// </summary>
	public void resetGourmetConfig(GourmetConfig gourmetConfig)
	{
		_gourmetConfig = gourmetConfig;
	}

	void onClick()
	{
		if (deleteLater)
		{
			return;
		}
		leavePlate();
		PopupManager.Instance.ShowWindow(new GastronomeWindow(_gourmetConfig));
	}
}
