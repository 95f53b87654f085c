using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook sign-in and friends, over the Facebook SDK. A login that ends without a sign-in raises
/// LoginFailEvent.
/// </summary>
public sealed class FacebookManager : DataHandler<FacebookManager>
{
	public event Action LoginFailEvent;
	public event Action MyFriendsUpdateEvent;

	/// <summary>
	/// The player's friends who play the game; MyFriendsUpdateEvent follows each change.
	/// </summary>
	public List<string> MyFriends { get; private set; }

	protected override void OnInit()
	{
		MyFriends = new List<string>();
	}

	public void InitOrActivate()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			FB.Init(FB.ActivateApp);
		}
	}

	public void Login(bool publish)
	{
		FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, OnLoginResult);
	}

	private void OnLoginResult(ILoginResult result)
	{
		if (!FB.IsLoggedIn && LoginFailEvent != null)
		{
			LoginFailEvent();
		}
	}

	public override void RemoveDelegate()
	{
		LoginFailEvent = null;
		MyFriendsUpdateEvent = null;
	}
}
