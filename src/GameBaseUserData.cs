/// <summary>
/// Holds a user's id and restaurant name as two public strings.
/// </summary>
public class GameBaseUserData
{
	public string userId;
	public string restaurantName;
}
