using FairyGUI;
using UnityEngine;

namespace CommonUI
{
	/// <summary>
	/// The layer over the main scene where collected things fly and income counts pop up. Every
	/// position given is in this node's coordinates.
	/// </summary>
	public partial class LocusAnimationNode : GComponent
	{
		private const float IncomeOffsetY = 40f;

		/// <summary>
		/// Makes the icon of an object; it is not added anywhere until a locus takes it.
		/// </summary>
		public ObjectNode CreateObjectNode(Vector2 pos, ObjectConfig config, bool pivotAsAnchor, float scale)
		{
			var node = ObjectNode.CreateInstance();
			if (config != null)
			{
				node.iconNode.url = config.FullUrl;
			}
			if (pivotAsAnchor)
			{
				node.SetPivot(0.5f, 0.5f, true);
			}
			node.xy = pos;
			node.scale = new Vector2(scale, scale);
			return node;
		}

		public ObjectLocusNode CreateObjectLocusNode(ObjectNode objectNode, Vector2 startPos, Vector2 endPos, bool random, string locusName)
		{
			var locusNode = ObjectLocusNode.CreateInstance();
			AddChild(locusNode);
			locusNode.runLocus(objectNode, startPos, endPos, random, locusName);
			return locusNode;
		}

		/// <summary>
		/// A "+count" label with the object's icon; index stacks several labels upwards. It removes
		/// itself when its animation ends.
		/// </summary>
		public IncomeCountNode CreateIncomeCountNode(ObjectKeyCount product, int index, Vector2 pos, bool isAdd, float scale, int mantoId = 0)
		{
			var node = IncomeCountNode.CreateInstance();
			ObjectConfig config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(product.Key);
			if (config != null)
			{
				node.iconNode.url = config.FullUrl;
			}
			node.countLabel.text = (isAdd ? "+" : "-") + ObjectConvert.toMPString(product.Count);
			AddChild(node);
			node.xy = new Vector2(pos.x, pos.y - index * IncomeOffsetY);
			node.scale = new Vector2(scale, scale);
			node.ani.Play(() => removeNode(node));
			return node;
		}

		/// <summary>
		/// A burst effect over the given area; it removes itself when its animation ends.
		/// </summary>
		public EffectPoolNode CreateEffectPoolNode(Vector2 pos, Vector2 size, float scale, bool changePivot = true)
		{
			var node = EffectPoolNode.CreateInstance();
			AddChild(node);
			node.SetSize(size.x, size.y);
			if (changePivot)
			{
				node.SetPivot(0.5f, 0.5f, true);
			}
			node.xy = pos;
			node.scale = new Vector2(scale, scale);
			node.ani.Play(() => removeNode(node));
			return node;
		}

		private void removeNode(GObject node)
		{
			if (node.parent != null)
			{
				node.parent.RemoveChild(node, true);
			}
		}
	}
}
