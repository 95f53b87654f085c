// Stand-in for the Kalagaan.CanvasPaint namespace (Kalagaan's asset is not to be had here). The game
// only imports it; this placeholder type makes the namespace exist.
namespace Kalagaan.CanvasPaint
{
	internal static class NamespacePlaceholder
	{
	}
}
