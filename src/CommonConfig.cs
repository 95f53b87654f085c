/// <summary>
/// Build switches. A build is a production build unless it is compiled with the constant
/// NON_PRODUCTION; only a non-production build shows the test tool and writes the profile logs.
/// </summary>
public static class CommonConfig
{
	/// <summary>
	/// TimerManager works only while this is true.
	/// </summary>
	public static bool DataHandlerCanUseTimer = true;

	public static bool IsProduction()
	{
#if NON_PRODUCTION
		return false;
#else
		return true;
#endif
	}

	public static bool supportTestTool
	{
		get
		{
			return !IsProduction();
		}
	}
}
