/// <summary>
/// Result codes of game actions. 0 is success under three names; any other code is shown to the
/// player with the text "ServerErrorKey{code}".
/// </summary>
public enum ServerErrorCode
{
	NO_ERROR = 0,
	OK = NO_ERROR,
	SUCCESS = NO_ERROR,
	GOLD_NOT_ENOUGH = 1,
	GEM_NOT_ENOUGH = 2,
	OBJECT_NOT_ENOUGH = 3,
	PLATE_IS_FULL = 4,
	ILLEGAL_NAME = 5,
	ADS_NOT_PLAY = 6,
	TURNTABLE_COUNT_NOT_ENOUGH = 7,
}
