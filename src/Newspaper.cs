using FairyGUI;

using EducationUI;

/// <summary>
/// A newspaper lying on a plate. UnitManager.createNewspaper makes it by name; nothing calls that
/// yet, so it only takes its plate until the plate is locked.
/// </summary>
public class Newspaper : PlateFillUnit
{
	public override PlateFillType fillType
	{
		get { return PlateFillType.Newspaper; }
	}

	protected override GComponent createFillNode()
	{
		GourmetNode newspaperNode = GourmetNode.CreateInstance();
		newspaperNode.name = "newspaperNode";
		return newspaperNode;
	}
}
