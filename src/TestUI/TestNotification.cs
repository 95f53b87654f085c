/*
 * Declares a string constant used as a notification identifier.
 */
namespace TestUI
{
	public class TestNotification
	{
		public const string CopyUserId = "CopyUserId";
	}
}
