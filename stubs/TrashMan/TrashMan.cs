// Stand-in for TrashMan, the object-pool component (it is not to be had here). Pooling is not used
// by the game; only the instance is kept, set when the component wakes.
using UnityEngine;

public class TrashMan : MonoBehaviour
{
	public static TrashMan instance;

	static TrashMan()
	{
		Engine.onReset += () => instance = null;
	}

	void Awake()
	{
		instance = this;
	}
}
