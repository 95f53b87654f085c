/// <summary>
/// Model of one side button. Ids: system buttons use UnlockSystemDataHandler.ChangeSystemId (1, 2),
/// gourmet buttons 1000 + config id, free gem gift buttons 10000 + config id.
/// </summary>
public class RightButtonUIData
{
	private const int GourmetIdBase = 1000;
	private const int FreeGemGiftIdBase = 10000;

	public int id { get; private set; }
	public RightBtnType type { get; private set; }
	public ObjectConfig objectConfig { get; private set; }
	public GourmetConfig gourmetConfig { get; private set; }
	public FreeGemGiftConfig freeGemGiftConfig { get; private set; }
	public RightPlayedStatus rightPlayedStatus;

	/// <summary>
	/// The type follows the id range, so a gourmet or gift id asked for by number gets its own kind.
	/// </summary>
	public RightButtonUIData(int id)
	{
		this.id = id;
		if (id >= FreeGemGiftIdBase)
		{
			this.type = RightBtnType.FreeGemGift;
		}
		else if (id >= GourmetIdBase)
		{
			this.type = RightBtnType.Gourmet;
		}
		else
		{
			this.type = RightBtnType.System;
		}
	}

	/// <summary>
	/// objectConfig is the object config of type "gourmet" whose Fid is the gourmet id, or null.
	/// </summary>
	public RightButtonUIData(GourmetConfig config) : this(GourmetIdBase + config.id)
	{
		this.gourmetConfig = config;
		this.objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig("gourmet", config.id);
	}

	public RightButtonUIData(FreeGemGiftConfig config) : this(FreeGemGiftIdBase + config.id)
	{
		this.freeGemGiftConfig = config;
	}
}
