/// <summary>
/// One language the player can pick: its file key ("en") and the text key of its name.
/// </summary>
public class LocalizableConfig
{
	public string FileName { get; private set; }
	public string Title { get; private set; }

	public LocalizableConfig(string fileName, string title)
	{
		FileName = fileName;
		Title = title;
	}
}
