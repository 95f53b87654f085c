using System;
using Facebook.Unity;

/// <summary>
/// The account: a user id made on the first run and kept, and the restaurant name. Facebook is bound
/// while the Facebook SDK is logged in.
/// </summary>
public sealed class UserBaseDataHandler : DataHandler<UserBaseDataHandler>
{
	public GameBaseUserData GameBaseUserData { get; private set; }

	public event Action FacebookLoginEndEvent;
	public event Action FacebookLoginFailEvent;

	protected override void OnInit()
	{
		_tableName = "userBase";
	}

	protected override void OnLoadUserData()
	{
		GameBaseUserData = new GameBaseUserData();
		GameBaseUserData.userId = _userData.stringValue("userId");
		GameBaseUserData.restaurantName = _userData.stringValue("restaurantName", string.Empty);
		if (string.IsNullOrEmpty(GameBaseUserData.userId))
		{
			GameBaseUserData.userId = Guid.NewGuid().ToString("N");
			SaveCacheData();
		}
	}

	public override void SaveCacheData()
	{
		_userData["userId"] = GameBaseUserData.userId;
		_userData["restaurantName"] = GameBaseUserData.restaurantName;
		base.SaveCacheData();
	}

	public void UpdateRestaurantName(string name)
	{
		GameBaseUserData.restaurantName = name;
		SaveCacheData();
	}

	public bool CheckFacebookBindSocial()
	{
		return FB.IsLoggedIn;
	}

	public override void RemoveDelegate()
	{
		FacebookLoginEndEvent = null;
		FacebookLoginFailEvent = null;
	}
}
