using UnityEngine;

public class UniClipboard
{
	static IBoard _board;
	/// <summary>
	/// The board is created on first access and reused by every later call.
	/// </summary>
	static IBoard board {
		get {
			if (_board == null) {
				// AndroidBoard is used only on an Android device, and its Java class is resolved when
				// it is constructed; elsewhere the system copy buffer is used.
				if (Application.platform == RuntimePlatform.Android) {
					_board = new AndroidBoard ();
				} else {
					_board = new EditorBoard ();
				}
			}
			return _board;
		}
	}

	public static void SetText (string str)
	{
		Debug.Log ("SetText");
		board.SetText (str);
	}

	public static string GetText ()
	{
		return board.GetText ();
	}
}

class EditorBoard : IBoard
{
	public void SetText (string str)
	{
		GUIUtility.systemCopyBuffer = str;
	}

	public string GetText ()
	{
		return GUIUtility.systemCopyBuffer;
	}
}

class AndroidBoard : IBoard
{
	/// <summary>
	/// This is resolved once per AndroidBoard instance; setText and getText are static calls on
	/// this Java class.
	/// </summary>
	AndroidJavaClass cb = new AndroidJavaClass ("jp.ne.donuts.uniclipboard.Clipboard");

	public void SetText (string str)
	{
		Debug.Log ("Set Text At AndroidBoard: " + str);
		cb.CallStatic ("setText", str);
	}

	public string GetText ()
	{
		return cb.CallStatic<string> ("getText");
	}
}
