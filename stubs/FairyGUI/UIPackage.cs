// Stand-in for FairyGUI's UIPackage, PackageItem and UIObjectFactory (FairyGUI is not to be had here).
// A package is a JSON view file, <app folder>/Resources/<assetPath>.json, that lists the package's
// components: id, name, base type, size, controllers, transitions and children, a child with its
// display gear ("gearDisplay": {"controller": name, "pages": [...]}) where it has one; a component
// that takes no touch has "touchable": false. CreateObject instantiates the class bound by UIObjectFactory for the
// item's URL (or the base type), then calls ConstructFromResource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace FairyGUI
{
	public class PackageItem
	{
		public UIPackage owner;
		public string id;
		public string name;
		/// <summary>Component, Button, Label, ProgressBar, Slider or ComboBox.</summary>
		public string type;
		public int width;
		public int height;
		/// <summary>Button mode (Common, Check), or null.</summary>
		public string mode;
		/// <summary>A combo box's drop-down component URL, or null.</summary>
		internal string dropdown;
		internal JsonElement view;
	}

	public class UIPackage
	{
		static readonly Dictionary<string, UIPackage> _byId = new Dictionary<string, UIPackage>();
		static readonly Dictionary<string, UIPackage> _byName = new Dictionary<string, UIPackage>();
		static readonly Dictionary<string, UIPackage> _byPath = new Dictionary<string, UIPackage>();

		static UIPackage()
		{
			UnityEngine.Engine.onReset += () =>
			{
				_byId.Clear();
				_byName.Clear();
				_byPath.Clear();
			};
		}

		readonly Dictionary<string, PackageItem> _itemsById = new Dictionary<string, PackageItem>();
		readonly Dictionary<string, PackageItem> _itemsByName = new Dictionary<string, PackageItem>();

		public string id { get; private set; }
		public string name { get; private set; }

		/// <summary>Reads Resources/&lt;assetPath&gt;.json ("UI/LoadingUI"; a bare "LoadingUI" is looked for in Resources/UI/).</summary>
		public static UIPackage AddPackage(string assetPath)
		{
			UIPackage pkg;
			if (_byPath.TryGetValue(assetPath, out pkg))
				return pkg;
			// FairyGUI's AddPackage loads the binary assetPath + "_fui" asset through
			// Resources.Load. This stub reads a plain file under the app's base directory instead.
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Path.Combine(root, assetPath + ".json");
			if (!File.Exists(file) && !assetPath.Contains("/"))
				file = Path.Combine(root, "UI", assetPath + ".json");
			if (!File.Exists(file))
				throw new InvalidOperationException("FairyGUI: cannot load UI package '" + assetPath + "': no view file " + file);

			JsonElement doc;
			using (JsonDocument parsed = JsonDocument.Parse(File.ReadAllText(file)))
				doc = parsed.RootElement.Clone();

			string pkgId = doc.GetProperty("id").GetString();
			if (_byId.TryGetValue(pkgId, out pkg))
			{
				_byPath[assetPath] = pkg;
				return pkg;
			}
			pkg = new UIPackage();
			pkg.id = pkgId;
			pkg.name = doc.GetProperty("name").GetString();
			JsonElement components;
			if (doc.TryGetProperty("components", out components))
			{
				foreach (JsonElement c in components.EnumerateArray())
				{
					PackageItem item = new PackageItem();
					item.owner = pkg;
					item.id = c.GetProperty("id").GetString();
					item.name = Str(c, "name") ?? item.id;
					item.type = Str(c, "type") ?? "Component";
					item.width = (int)Num(c, "width", 100);
					item.height = (int)Num(c, "height", 100);
					item.mode = Str(c, "mode");
					item.dropdown = Str(c, "dropdown");
					item.view = c;
					pkg._itemsById[item.id] = item;
					pkg._itemsByName[item.name] = item;
				}
			}
			_byId[pkg.id] = pkg;
			_byName[pkg.name] = pkg;
			_byPath[assetPath] = pkg;
			return pkg;
		}

		public static void RemovePackage(string packageIdOrName)
		{
			UIPackage pkg;
			if (!_byId.TryGetValue(packageIdOrName, out pkg) && !_byName.TryGetValue(packageIdOrName, out pkg))
			{
				// For an unknown id or name, FairyGUI throws an exception with this same message.
				// This stub only logs a warning and returns.
				UnityEngine.Debug.LogWarning("FairyGUI: '" + packageIdOrName + "' is not a valid package id or name.");
				return;
			}
			_byId.Remove(pkg.id);
			_byName.Remove(pkg.name);
			foreach (KeyValuePair<string, UIPackage> pair in new List<KeyValuePair<string, UIPackage>>(_byPath))
			{
				if (pair.Value == pkg)
					_byPath.Remove(pair.Key);
			}
		}

		public static UIPackage GetByName(string name)
		{
			UIPackage pkg;
			return name != null && _byName.TryGetValue(name, out pkg) ? pkg : null;
		}

		public static UIPackage GetById(string id)
		{
			UIPackage pkg;
			return id != null && _byId.TryGetValue(id, out pkg) ? pkg : null;
		}

		public static GObject CreateObject(string pkgName, string resName)
		{
			UIPackage pkg = GetByName(pkgName);
			// FairyGUI's static CreateObject returns null when the package is not added, but this
			// stub throws InvalidOperationException.
			if (pkg == null)
				throw new InvalidOperationException("FairyGUI: package '" + pkgName + "' is not added (creating " + resName + ")");
			return pkg.CreateObject(resName);
		}

		public GObject CreateObject(string resName)
		{
			PackageItem item;
			// FairyGUI logs an error and returns null when the package has no such resource, but
			// this stub throws InvalidOperationException.
			if (!_itemsByName.TryGetValue(resName, out item))
				throw new InvalidOperationException("FairyGUI: package '" + name + "' has no component '" + resName + "'");
			return CreateFromItem(item);
		}

		public static GObject CreateObjectFromURL(string url)
		{
			PackageItem item = GetItemByURL(url);
			// FairyGUI returns null for a URL it cannot resolve, but this stub throws
			// InvalidOperationException.
			if (item == null)
				throw new InvalidOperationException("FairyGUI: cannot resolve '" + url + "': " + (url == null ? "no URL" : "its package is not added, or it has no such item"));
			return CreateFromItem(item);
		}

		/// <summary>"ui://PkgName/ResName" to "ui://&lt;pkgid&gt;&lt;itemid&gt;"; the input when it can't be resolved.</summary>
		public static string NormalizeURL(string url)
		{
			PackageItem item = GetItemByURL(url);
			return item == null ? url : "ui://" + item.owner.id + item.id;
		}

		public static PackageItem GetItemByURL(string url)
		{
			if (url == null || !url.StartsWith("ui://"))
				return null;
			string rest = url.Substring(5);
			int slash = rest.IndexOf('/');
			PackageItem item;
			if (slash >= 0)
			{
				UIPackage byName = GetByName(rest.Substring(0, slash));
				return byName != null && byName._itemsByName.TryGetValue(rest.Substring(slash + 1), out item) ? item : null;
			}
			if (rest.Length <= 8)
				return null;
			UIPackage pkg = GetById(rest.Substring(0, 8));
			return pkg != null && pkg._itemsById.TryGetValue(rest.Substring(8), out item) ? item : null;
		}

		internal static GObject CreateFromItem(PackageItem item)
		{
			Type type = UIObjectFactory.GetExtension(item) ?? BaseType(item.type);
			GObject obj = (GObject)Activator.CreateInstance(type);
			obj.name = item.name;
			obj.packageItem = item;
			GComponent com = obj as GComponent;
			if (com != null)
				com.ConstructFromResource();
			else
				obj.SetSize(item.width, item.height);
			obj.initWidth = item.width;
			obj.initHeight = item.height;
			JsonElement touchable;
			if (item.view.TryGetProperty("touchable", out touchable))
				obj.touchable = touchable.GetBoolean();
			return obj;
		}

		static Type BaseType(string type)
		{
			switch (type)
			{
				case "Component": return typeof(GComponent);
				case "Button": return typeof(GButton);
				case "Label": return typeof(GLabel);
				case "ProgressBar": return typeof(GProgressBar);
				case "Slider": return typeof(GSlider);
				case "ComboBox": return typeof(GComboBox);
			}
			throw new InvalidOperationException("FairyGUI: unknown component type '" + type + "'");
		}

		/// <summary>Children (in order), controllers, transitions and size of a component, from its view.</summary>
		internal static void BuildComponent(GComponent com, PackageItem item)
		{
			JsonElement view = item.view;
			JsonElement list;
			List<KeyValuePair<GButton, JsonElement>> tabs = new List<KeyValuePair<GButton, JsonElement>>();
			List<KeyValuePair<GObject, JsonElement>> gears = new List<KeyValuePair<GObject, JsonElement>>();
			if (view.TryGetProperty("children", out list))
			{
				foreach (JsonElement def in list.EnumerateArray())
				{
					GObject child = CreateChild(def, item);
					if (child is GButton && Str(def, "controller") != null)
						tabs.Add(new KeyValuePair<GButton, JsonElement>((GButton)child, def));
					JsonElement gear;
					if (def.TryGetProperty("gearDisplay", out gear))
						gears.Add(new KeyValuePair<GObject, JsonElement>(child, gear));
					string childName = Str(def, "name");
					if (childName != null)
						child.name = childName;
					child.SetXY(Num(def, "x", 0), Num(def, "y", 0));
					child.SetSize(Num(def, "width", child.width), Num(def, "height", child.height));
					child.initWidth = (int)child.width;
					child.initHeight = (int)child.height;
					JsonElement visible;
					if (def.TryGetProperty("visible", out visible))
						child.visible = visible.GetBoolean();
					com.AddChild(child);
					string text = Str(def, "text") ?? Str(def, "title");
					if (text != null)
						child.text = text;
					if (child is GList && Str(def, "defaultItem") != null)
						((GList)child).defaultItem = Str(def, "defaultItem");
					if (child is GLoader && Str(def, "url") != null)
						((GLoader)child).url = Str(def, "url");
				}
			}
			if (view.TryGetProperty("controllers", out list))
			{
				foreach (JsonElement def in list.EnumerateArray())
				{
					List<string> pages = new List<string>();
					JsonElement pageList;
					if (def.TryGetProperty("pages", out pageList))
					{
						foreach (JsonElement p in pageList.EnumerateArray())
							pages.Add(p.GetString());
					}
					Controller c = new Controller(Str(def, "name"), pages);
					c.parent = com;
					com._controllers.Add(c);
				}
			}
			foreach (KeyValuePair<GButton, JsonElement> tab in tabs)
			{
				tab.Key.relatedController = com.GetController(Str(tab.Value, "controller"));
				tab.Key.relatedPage = Str(tab.Value, "page");
			}
			foreach (KeyValuePair<GObject, JsonElement> gear in gears)
			{
				Controller c = com.GetController(Str(gear.Value, "controller"));
				if (c == null)
					throw new InvalidOperationException("FairyGUI: the display gear of '" + gear.Key.name + "' in " + item.owner.name + "/" + item.name + " names no controller of it");
				gear.Key._gearController = c;
				gear.Key._gearPages = new List<string>();
				foreach (JsonElement p in gear.Value.GetProperty("pages").EnumerateArray())
					gear.Key._gearPages.Add(p.GetString());
			}
			foreach (Controller c in com._controllers)
				c.ApplyDisplayGears();
			if (view.TryGetProperty("transitions", out list))
			{
				foreach (JsonElement def in list.EnumerateArray())
				{
					Dictionary<string, float> hooks = new Dictionary<string, float>();
					JsonElement hookList;
					if (def.TryGetProperty("hooks", out hookList))
					{
						foreach (JsonProperty p in hookList.EnumerateObject())
							hooks[p.Name] = (float)p.Value.GetDouble();
					}
					com._transitions.Add(new Transition(com, Str(def, "name"), Num(def, "duration", 0.5f), hooks));
				}
			}
			com.SetSize(item.width, item.height);
		}

		static GObject CreateChild(JsonElement def, PackageItem parentItem)
		{
			string type = Str(def, "type");
			switch (type)
			{
				case "graph": return Sized(new GGraph());
				case "image": return Sized(new GImage());
				case "loader": return Sized(new GLoader());
				case "text": return Sized(new GTextField());
				case "richtext": return Sized(new GRichTextField());
				case "input": return Sized(new GTextInput());
				case "group": return Sized(new GGroup());
				case "list": return Sized(new GList());
				case "movieclip": return Sized(new GMovieClip());
				case "component":
					string src = Str(def, "src");
					PackageItem item;
					if (src == null)
						throw new InvalidOperationException("FairyGUI: child '" + Str(def, "name") + "' of " + parentItem.owner.name + "/" + parentItem.name + " has no src");
					if (src.StartsWith("ui://"))
					{
						item = GetItemByURL(src);
						if (item == null)
							throw new InvalidOperationException("FairyGUI: child '" + Str(def, "name") + "' of " + parentItem.owner.name + "/" + parentItem.name + " uses " + src + ", whose package is not added (or has no such item)");
					}
					else if (!parentItem.owner._itemsById.TryGetValue(src, out item) && !parentItem.owner._itemsByName.TryGetValue(src, out item))
						throw new InvalidOperationException("FairyGUI: package " + parentItem.owner.name + " has no item '" + src + "' (child '" + Str(def, "name") + "' of " + parentItem.name + ")");
					return CreateFromItem(item);
			}
			throw new InvalidOperationException("FairyGUI: unknown child type '" + type + "' in " + parentItem.owner.name + "/" + parentItem.name);
		}

		static GObject Sized(GObject obj)
		{
			obj.SetSize(100, 100);
			return obj;
		}

		static string Str(JsonElement e, string key)
		{
			JsonElement v;
			return e.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
		}

		static float Num(JsonElement e, string key, float fallback)
		{
			JsonElement v;
			return e.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.Number ? (float)v.GetDouble() : fallback;
		}
	}

	public static class UIObjectFactory
	{
		static readonly Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

		/// <summary>Binds a class to a component URL ("ui://&lt;pkgid&gt;&lt;itemid&gt;" or "ui://Pkg/Res").</summary>
		public static void SetPackageItemExtension(string url, Type type)
		{
			_extensions[url] = type;
		}

		/// <summary>The bindings, URL to class (read by the tests).</summary>
		internal static IEnumerable<KeyValuePair<string, Type>> extensions
		{
			get { return _extensions; }
		}

		internal static Type GetExtension(PackageItem item)
		{
			Type type;
			if (_extensions.TryGetValue("ui://" + item.owner.id + item.id, out type))
				return type;
			if (_extensions.TryGetValue("ui://" + item.owner.name + "/" + item.name, out type))
				return type;
			return null;
		}
	}
}
