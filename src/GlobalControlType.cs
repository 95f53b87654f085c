/// <summary>
/// Who drives the game: the player, or a running guide. User is the default.
/// </summary>
public enum GlobalControlType
{
	User,
	Guide,
}
