// Stand-in for the UnityEngine.UI namespace (Unity UI is not to be had here). The game only imports
// it; this placeholder type makes the namespace exist.
namespace UnityEngine.UI
{
	internal static class NamespacePlaceholder
	{
	}
}
