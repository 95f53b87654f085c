using UnityEngine;

/// <summary>
/// A plain lazy singleton: Instance makes T on first use and calls its OnInit.
/// </summary>
public class SingletonData<T> where T : new()
{
	static T _instance;
	static bool _made;

	// A new boot (the tests boot more than once) starts with fresh singletons.
	static SingletonData()
	{
		Engine.onReset += () =>
		{
			_instance = default(T);
			_made = false;
		};
	}

	public static T Instance
	{
		get
		{
			if (!_made)
			{
				_made = true;
				_instance = new T();
				SingletonData<T> singleton = (object)_instance as SingletonData<T>;
				if (singleton != null)
				{
					singleton.OnInit();
				}
			}
			return _instance;
		}
	}

	protected virtual void OnInit()
	{
	}
}
