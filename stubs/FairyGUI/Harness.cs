// Stand-in harness for FairyGUI input (FairyGUI is not to be had here): what a player's finger and
// keyboard would do, for the console player and the tests. Not part of the FairyGUI API.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace FairyGUI
{
	public static class Harness
	{
		/// <summary>
		/// The object at PATH: child names from GRoot joined by '/'. A number N is the Nth child that
		/// Show prints (in a list, the Nth item), counting from 0. A name not found in a Window is also
		/// looked up in its contentPane. Null if not found.
		/// </summary>
		public static GObject Find(string path)
		{
			GObject current = GRoot.inst;
			foreach (string segment in (path ?? string.Empty).Split('/'))
			{
				if (segment.Length == 0)
					continue;
				GComponent com = current as GComponent;
				if (com == null)
					return null;
				int index;
				if (int.TryParse(segment, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
				{
					List<GObject> shown = Shown(com);
					current = index >= 0 && index < shown.Count ? shown[index] : null;
				}
				else
				{
					current = com.GetChild(segment);
					Window win = com as Window;
					if (current == null && win != null && win.contentPane != null)
						current = win.contentPane.GetChild(segment);
				}
				if (current == null)
					return null;
			}
			return current;
		}

		/// <summary>
		/// Where a finger put on the target lands. Null when the target or a parent is hidden or
		/// disposed, or when a modal window lies over it. When the target or a parent is not touchable,
		/// the touch falls through to the topmost touchable object under the target's centre that the
		/// outermost untouchable one covers in its parent, or else to that parent.
		/// </summary>
		public static GObject TouchTarget(GObject target)
		{
			if (target == null || target.isDisposed)
				return null;
			GObject untouchable = null;
			GObject top = target;
			for (GObject obj = target; obj != null; obj = obj.parent)
			{
				if (!obj.displayed || obj.isDisposed)
					return null;
				if (!obj.touchable)
					untouchable = obj;
				if (obj.parent != null)
					top = obj;
			}
			GRoot stage = top.parent as GRoot;
			GGraph modalLayer = stage != null ? stage.modalLayer : null;
			if (modalLayer != null && modalLayer.parent == stage && stage.GetChildIndex(modalLayer) > stage.GetChildIndex(top))
				return null;
			if (untouchable == null)
				return target;
			Vector2 point = target.LocalToGlobal(target.size / 2);
			GComponent under = untouchable.parent;
			for (int i = under.GetChildIndex(untouchable) - 1; i >= 0; i--)
			{
				GObject hit = HitTest(under.GetChildAt(i), point);
				if (hit != null)
					return hit;
			}
			return under;
		}

		// The topmost shown, touchable object at the stage point in obj or its children, or null.
		static GObject HitTest(GObject obj, Vector2 point)
		{
			if (!obj.displayed || !obj.touchable)
				return null;
			Vector2 local = obj.GlobalToLocal(point);
			if (local.x < 0 || local.y < 0 || local.x > obj.width || local.y > obj.height)
				return null;
			GComponent com = obj as GComponent;
			for (int i = com != null ? com.numChildren - 1 : -1; i >= 0; i--)
			{
				GObject hit = HitTest(com.GetChildAt(i), point);
				if (hit != null)
					return hit;
			}
			return obj;
		}

		/// <summary>
		/// A tap: onTouchBegin, onTouchEnd, then onClick, each bubbling (capture callbacks from the root
		/// down first; StopPropagation stops the rest). A click that reaches a list item also fires the
		/// list's onClickItem; a check/radio button changes selected and fires onChanged; a text input
		/// takes the focus. The tap lands where TouchTarget says; nothing happens when it lands nowhere.
		/// </summary>
		public static void Click(GObject target)
		{
			target = TouchTarget(target);
			if (target == null)
				return;
			if (target is GTextInput)
				target.RequestFocus();
			target.BubbleEvent("onTouchBegin", null);
			if (target.isDisposed)
				return;
			target.BubbleEvent("onTouchEnd", null);
			if (target.isDisposed)
				return;
			target.BubbleEvent("onClick", null);
		}

		/// <summary>
		/// Touch down on the target, then, if it is draggable, onDragStart, a move that brings its centre
		/// to the stage point (stageX, stageY), onDragMove and onDragEnd; then touch up. The object dragged
		/// is the nearest draggable one that the touch reaches: where it lands (TouchTarget) or a parent.
		/// </summary>
		public static void Drag(GObject target, float stageX, float stageY)
		{
			target = TouchTarget(target);
			if (target == null)
				return;
			for (GObject obj = target; obj != null && !target.draggable; obj = obj.parent)
			{
				if (obj.draggable)
					target = obj;
			}
			Vector2 stagePoint = new Vector2(stageX, stageY);
			target.BubbleEvent("onTouchBegin", null);
			if (target.draggable && !target.isDisposed)
			{
				EventContext start = target.DispatchEvent("onDragStart", null);
				if (!start.isDefaultPrevented)
				{
					Vector2 centre = target.LocalToGlobal(target.size / 2);
					GComponent p = target.parent;
					Vector2 from = p != null ? p.GlobalToLocal(centre) : centre;
					Vector2 to = p != null ? p.GlobalToLocal(stagePoint) : stagePoint;
					target.xy = target.xy + (to - from);
					target.DispatchEvent("onDragMove", null);
					target.DispatchEvent("onDragEnd", null);
				}
			}
			if (!target.isDisposed)
				target.BubbleEvent("onTouchEnd", null);
		}

		/// <summary>
		/// A tap on the input (Click), then typing, only when the input then holds the focus: sets text,
		/// fires onChanged, onSubmit, then drops the focus (onFocusOut).
		/// </summary>
		public static void Input(GTextInput input, string text)
		{
			Click(input);
			if (input.root.focus != input)
				return;
			input.text = text;
			input.onChanged.Call();
			input.onSubmit.Call();
			if (input.root.focus == input)
				input.root.focus = null;
			input.onFocusOut.Call();
		}

		/// <summary>
		/// The visible tree under root (GRoot when null), one object a line, indented two spaces a level:
		/// name [Type] "text" controller=page x,y wxh. List items are named by their number, which is
		/// the number that stands for them in a PATH.
		/// </summary>
		public static string Show(GObject root)
		{
			StringBuilder sb = new StringBuilder();
			root = root ?? GRoot.inst;
			if (root.displayed)
				Write(sb, root, null, 0);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, GObject obj, string nameOverride, int depth)
		{
			sb.Append(' ', depth * 2);
			sb.Append(nameOverride ?? obj.name);
			sb.Append(" [").Append(obj.GetType().Name).Append(']');
			string text = TextOf(obj);
			if (!string.IsNullOrEmpty(text))
				sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
			GComponent com = obj as GComponent;
			if (com != null)
			{
				foreach (Controller c in com._controllers)
					sb.Append(' ').Append(c.name).Append('=').Append(c.selectedPage);
			}
			sb.Append(' ').Append(Mathf.RoundToInt(obj.x)).Append(',').Append(Mathf.RoundToInt(obj.y));
			sb.Append(' ').Append(Mathf.RoundToInt(obj.width)).Append('x').Append(Mathf.RoundToInt(obj.height));
			sb.Append('\n');
			if (com != null)
			{
				List<GObject> shown = Shown(com);
				for (int i = 0; i < shown.Count; i++)
					Write(sb, shown[i], com is GList ? i.ToString() : null, depth + 1);
			}
		}

		// The children that Show prints, in order: the numbers of a PATH count these.
		static List<GObject> Shown(GComponent com)
		{
			return com._children.FindAll(c => c.displayed);
		}

		static string TextOf(GObject obj)
		{
			if (obj is GButton)
				return ((GButton)obj).title;
			if (obj is GLabel)
				return ((GLabel)obj).title;
			if (obj is GLoader)
				return ((GLoader)obj).url;
			if (obj is GTextField || obj is GComboBox)
				return obj.text;
			return null;
		}
	}
}
