using System;

public class DataUtils : SingletonData<DataUtils>
{
	/// <summary>
	/// A type of the game by its name ("ProduceRule").
	/// </summary>
	public static Type getType(string name)
	{
		return Type.GetType(name);
	}

	/// <summary>
	/// A new instance of type, made by its constructor that takes the parameters (a rule's
	/// Dictionary, or null), as T.
	/// </summary>
	public T getSkillActivator<T>(Type type, object parameters) where T : class
	{
		return Activator.CreateInstance(type, new object[] { parameters }) as T;
	}
}
