/*
 * Checks that every type registered in UIObjectFactory.extensions is built as that exact class.
 * All UI package JSON files under Resources/UI are added first, then each bound URL is created. A
 * null result, another type or an exception is recorded, so every failure is reported together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FairyGUI;
using Xunit;

public class ViewBinderTests
{
	[Fact]
	public void EveryBoundComponentIsBuiltAsItsClass()
	{
		GameFixture.BootPastTutorials();
		foreach (string view in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "UI"), "*.json"))
			CacheManager.AddPackage(Path.GetFileNameWithoutExtension(view), null);

		List<string> failures = new List<string>();
		foreach (KeyValuePair<string, Type> binding in UIObjectFactory.extensions.ToList())
		{
			try
			{
				GObject obj = UIPackage.CreateObjectFromURL(binding.Key);
				if (obj == null || obj.GetType() != binding.Value)
					failures.Add(binding.Key + " " + binding.Value.Name + ": " + (obj == null ? "null" : obj.GetType().Name));
			}
			catch (Exception e)
			{
				failures.Add(binding.Key + " " + binding.Value.Name + ": " + e.GetType().Name + " " + e.Message);
			}
		}
		Assert.Empty(failures);
		// More than 200 bindings are required, so an empty registry cannot pass.
		Assert.True(UIObjectFactory.extensions.Count() > 200);
	}
}
