using System.Text;

public static class StringConvert
{
	/// <summary>
	/// The length in UTF-8 bytes (0 for null).
	/// </summary>
	public static int GetUTF8Length(this string s)
	{
		if (s == null)
		{
			return 0;
		}
		return Encoding.UTF8.GetByteCount(s);
	}
}
