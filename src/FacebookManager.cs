using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Facebook sign-in and friends. No Facebook sign-in is to be had here: activating only logs, a
/// login fails (LoginFailEvent) and the friend list stays empty.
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
		Debug.Log("FacebookManager InitOrActivate: no Facebook here");
	}

	public void Login(bool publish)
	{
		Debug.Log("FacebookManager Login: no Facebook here");
		if (LoginFailEvent != null)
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
