/// <summary>
/// A clipboard of the platform, as UniClipboard uses it.
/// </summary>
public interface IBoard
{
	void SetText(string str);
	string GetText();
}
