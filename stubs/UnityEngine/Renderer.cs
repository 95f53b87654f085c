// Stand-in for UnityEngine.Renderer and MeshRenderer (UnityEngine is not to be had here): nothing is
// drawn; the sorting settings are kept.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public string sortingLayerName { get; set; } = "Default";
	}

	public class MeshRenderer : Renderer
	{
	}
}
