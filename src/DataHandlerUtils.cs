/// <summary>
/// Holds one process-wide string prefix that any code may reassign.
/// </summary>
public static class DataHandlerUtils
{
	public static string ExtraPrefix = string.Empty;
}
