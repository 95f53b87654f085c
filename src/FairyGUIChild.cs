using FairyGUI;

/// <summary>
/// Child helpers for FairyGUI objects.
/// </summary>
public static class FairyGUIChild
{
	/// <summary>Takes the object out of its parent; does nothing for null or an object without a parent.</summary>
	public static void removeFromParent(GObject obj)
	{
		if (obj == null)
		{
			return;
		}
		obj.RemoveFromParent();
	}
}
