// Stand-in for FairyGUI's GComponent (FairyGUI is not to be had here). ConstructFromResource builds the
// children, controllers and transitions from the package view, then calls ConstructFromXML.
using System;
using System.Collections.Generic;
using FairyGUI.Utils;

namespace FairyGUI
{
	public class GComponent : GObject
	{
		internal readonly List<GObject> _children = new List<GObject>();
		internal readonly List<Controller> _controllers = new List<Controller>();
		internal readonly List<Transition> _transitions = new List<Transition>();
		internal ScrollPane _scrollPane;

		internal override DisplayObject CreateDisplayObject()
		{
			return new Container();
		}

		public int numChildren { get { return _children.Count; } }
		public ScrollPane scrollPane { get { return _scrollPane; } }

		public GObject AddChild(GObject child)
		{
			return AddChildAt(child, _children.Count);
		}

		public virtual GObject AddChildAt(GObject child, int index)
		{
			if (child.parent == this)
			{
				_children.Remove(child);
				_children.Insert(Math.Min(index, _children.Count), child);
				return child;
			}
			if (child.parent != null)
				child.parent.RemoveChild(child);
			// An index below 0 or past the end makes List.Insert throw ArgumentOutOfRangeException
			// in this stub, whereas FairyGUI's AddChildAt throws its own "Invalid child index"
			// exception.
			_children.Insert(index, child);
			child.parent = this;
			if (onStage)
				NotifyTree(child, true);
			return child;
		}

		public GObject RemoveChild(GObject child)
		{
			return RemoveChild(child, false);
		}

		public GObject RemoveChild(GObject child, bool dispose)
		{
			int index = _children.IndexOf(child);
			if (index >= 0)
				RemoveChildAt(index, dispose);
			return child;
		}

		public virtual GObject RemoveChildAt(int index, bool dispose)
		{
			GObject child = _children[index];
			bool wasOnStage = onStage;
			_children.RemoveAt(index);
			child.parent = null;
			if (wasOnStage)
				NotifyTree(child, false);
			if (dispose)
				child.Dispose();
			return child;
		}

		public GObject GetChildAt(int index)
		{
			return _children[index];
		}

		public GObject GetChild(string name)
		{
			foreach (GObject c in _children)
			{
				if (c.name == name)
					return c;
			}
			return null;
		}

		public GObject[] GetChildren()
		{
			return _children.ToArray();
		}

		public int GetChildIndex(GObject child)
		{
			return _children.IndexOf(child);
		}

		public void SetChildIndex(GObject child, int index)
		{
			AddChildAt(child, index);
		}

		public Controller GetController(string name)
		{
			foreach (Controller c in _controllers)
			{
				if (c.name == name)
					return c;
			}
			return null;
		}

		public Controller GetControllerAt(int index)
		{
			return _controllers[index];
		}

		public Transition GetTransition(string name)
		{
			foreach (Transition t in _transitions)
			{
				if (t.name == name)
					return t;
			}
			return null;
		}

		public Transition GetTransitionAt(int index)
		{
			return _transitions[index];
		}

		/// <summary>Builds the children, controllers and transitions of the view, then calls ConstructFromXML.</summary>
		public virtual void ConstructFromResource()
		{
			if (packageItem == null)
				return;
			UIPackage.BuildComponent(this, packageItem);
			ConstructFromXML(new XML(packageItem.name));
		}

		public virtual void ConstructFromXML(XML xml)
		{
		}

		public override void Dispose()
		{
			if (isDisposed)
				return;
			foreach (Transition t in _transitions)
				t.Stop();
			foreach (GObject c in _children.ToArray())
				c.Dispose();
			base.Dispose();
		}

		// Children added by a callback are notified by their own AddChild, so the list is taken first.
		static void NotifyTree(GObject obj, bool added)
		{
			GComponent com = obj as GComponent;
			GObject[] children = com != null ? com._children.ToArray() : new GObject[0];
			if (added)
				obj.NotifyAddedToStage();
			foreach (GObject c in children)
			{
				if (c.parent == com)
					NotifyTree(c, added);
			}
			if (!added)
				obj.NotifyRemovedFromStage();
		}
	}
}
