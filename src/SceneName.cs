/// <summary>
/// Scenes by build index. The loading and transition windows cast Scene.buildIndex to this and
/// compare the names.
/// </summary>
public enum SceneName
{
	StartScene = 0,
	LoadingScene = 1,
	EatingScene = 2,
	BlackScene = 3,
}
