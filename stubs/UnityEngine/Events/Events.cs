// Stand-in for the UnityEngine.Events namespace (UnityEngine is not to be had here). The game only
// imports it; this placeholder type makes the namespace exist.
namespace UnityEngine.Events
{
	internal static class NamespacePlaceholder
	{
	}
}
