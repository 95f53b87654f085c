/// <summary>
/// Whether the guide layer lets touches through (Normal) or swallows them (Block).
/// </summary>
public enum GuideNodeLayerTouchStatus
{
	Normal,
	Block,
}
