// Stand-in for UnityEngine.AudioClip (UnityEngine is not to be had here): there is no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
