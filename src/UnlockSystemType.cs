/// <summary>
/// A Normal system is saved as one flag; a Parent holds child systems, saved as a dictionary.
/// </summary>
public enum UnlockSystemType
{
	Normal,
	Parent,
}
