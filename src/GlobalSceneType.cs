/// <summary>
/// Which scene controller is running. None until the main scene sets SceneTypeEdu.
/// </summary>
public enum GlobalSceneType
{
	None,
	SceneTypeEdu,
}
