/*
 * Shows a full-screen looping spinner on GRoot when a "NetworkLoading" notification carries a true
 * UserInfo, and removes it on false. _shown holds the one spinner on stage.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace NetworkLoadingUI
{
	/// <summary>
	/// Full-screen spinner shown on GRoot while the "NetworkLoading" notification says true
	/// (UserInfo), and removed when it says false. Listen() registers the listener once.
	/// </summary>
	public partial class NetworkLoadingNode : GComponent
	{
		public const string NotificationName = "NetworkLoading";

		private static readonly object _observer = new object();
		private static NetworkLoadingNode _shown;

		public static void Listen()
		{
			// Removing first leaves a single registration however often Listen runs.
			NotificationCenter.Default.RemoveRegister(NotificationName, _observer);
			NotificationCenter.Default.Register(NotificationName, _observer, onNetworkLoading);
		}

		private static void onNetworkLoading(NotificationMessage msg)
		{
			// A missing or unreadable UserInfo counts as false and hides the spinner.
			bool show = ObjectConvert.toBool(msg.UserInfo, false);
			if (show)
			{
				// A spinner still on stage is kept, so repeated true posts show only one.
				if (_shown != null && !_shown.isDisposed && _shown.parent != null)
				{
					return;
				}
				UIPackage.AddPackage("UI/NetworkLoadingUI");
				NetworkLoadingUIBinder.BindAll();
				_shown = CreateInstance();
				_shown.SetSize(GRoot.inst.width, GRoot.inst.height);
				GRoot.inst.AddChild(_shown);
				_shown.ani.Play(-1, 0, null);
			}
			else if (_shown != null)
			{
				// A disposed or detached spinner is only forgotten.
				if (!_shown.isDisposed && _shown.parent != null)
				{
					_shown.ani.Stop();
					_shown.parent.RemoveChild(_shown, true);
				}
				_shown = null;
			}
		}
	}
}
