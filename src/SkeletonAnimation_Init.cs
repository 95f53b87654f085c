using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
	/// <summary>
	/// Makes Spine skeletons for the UI. The skeleton data is Resources/Spine/&lt;name&gt;; a name
	/// without a file gets Resources/Spine/default.
	/// </summary>
	public static class SkeletonAnimation_Init
	{
		public const string SpinePath = "Spine/";
		public const string DefaultSkeleton = "default";

		/// <summary>
		/// Builds the skeleton and shows it in a graph: the given holder graph, or else a new
		/// GGraph that the caller adds where it wants. The skeleton's graph, wrapper and
		/// meshRenderer are set. No animation plays until one is set. The last argument is
		/// accepted for the callers and not used.
		/// </summary>
		public static SkeletonAnimation getSkeletonAnimationGGraph(string name, float scale = 1f, GGraph holder = null, bool option = true)
		{
			TextAsset json = Resources.Load<TextAsset>(SpinePath + name);
			if (json == null)
			{
				Debug.Log("Spine: no placeholder for " + name + ", using " + DefaultSkeleton);
				json = Resources.Load<TextAsset>(SpinePath + DefaultSkeleton);
			}
			SkeletonDataAsset dataAsset = new SkeletonDataAsset();
			dataAsset.name = name;
			dataAsset.skeletonJSON = json;

			SkeletonAnimation sa = SkeletonAnimation.NewSkeletonAnimationGameObject(dataAsset);
			sa.transform.localScale = new Vector3(scale, scale, 1f);
			sa.meshRenderer = sa.GetComponent<MeshRenderer>();

			GGraph graph = holder;
			if (graph == null)
			{
				graph = new GGraph();
			}
			sa.wrapper = new GoWrapper(sa.gameObject);
			graph.SetNativeObject(sa.wrapper);
			sa.graph = graph;
			return sa;
		}
	}
}
