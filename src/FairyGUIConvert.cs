using FairyGUI;
using UnityEngine;

/// <summary>
/// Helpers for the native objects that FairyGUI graphs hold.
/// </summary>
public static class FairyGUIConvert
{
	/// <summary>
	/// Frees the GoWrapper that the graph holds (a Spine skeleton made by SkeletonAnimation_Init)
	/// and destroys its GameObject, so that a new one can be set in the same graph.
	/// </summary>
	public static void NativeObjectDispose(GGraph graph)
	{
		GoWrapper wrapper = graph.nativeObject as GoWrapper;
		if (wrapper == null)
		{
			return;
		}
		if (wrapper.wrapTarget != null)
		{
			Object.Destroy(wrapper.wrapTarget);
		}
		wrapper.Dispose();
		graph.SetNativeObject(null);
	}
}
