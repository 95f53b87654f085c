/*
 * Checks the data layer through ModuleManager. LoadGameData resets Engine and reloads all game
 * data, after which DataHandler<T>.Instance gives the handlers of that load. One test saves a
 * resource and reloads to see a new handler read it back. One feeds the non-public OnLoadConfig
 * two entries that share a module. One writes user data with and without
 * DataHandlerUtils.ExtraPrefix and checks which table files under persistentDataPath/database each
 * clear removes. Every test starts from GameFixture.NewSave before loading.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The data framework: modules, user data in the store, the by-prefix tables.
/// </summary>
public class DataFrameworkTests
{
	static ModuleManager LoadGameData()
	{
		// Engine.Reset runs before the reload, so each call gives a full new load; the first
		// test's NotSame check depends on that.
		Engine.Reset();
		ModuleManager modules = ModuleManager.Instance;
		modules.ReloadGameData();
		return modules;
	}

	[Fact]
	public void ASavedResourceComesBackInFreshHandlers()
	{
		GameFixture.NewSave();
		LoadGameData();
		// Until guide 1 is complete, every reload puts the resources back to their start.
		DataHandler<GuideDataHandler>.Instance.TestCompleteAllGuide();
		ResourceDataHandler resources = DataHandler<ResourceDataHandler>.Instance;
		// ReloadCount sets the cached GEM count, and SaveCacheData writes it out; the second load
		// reads back what was written here.
		resources.GetCacheData((int)ResourceId.GEM).ReloadCount(777);
		resources.SaveCacheData();

		LoadGameData();

		// A different handler instance holding 777 shows the value came back from storage, not
		// from the old object.
		Assert.NotSame(resources, DataHandler<ResourceDataHandler>.Instance);
		Assert.Equal(777, DataHandler<ResourceDataHandler>.Instance.GetCacheData((int)ResourceId.GEM).count);
	}

	[Fact]
	public void OnlyTheFirstEntryOfAModuleCounts()
	{
		GameFixture.NewSave();
		ModuleManager modules = LoadGameData();
		// Both entries name module "stat" but different classes and tables, so the result shows
		// which of the two is kept.
		string json = "{\"config\": ["
			+ "{\"class\": \"StatDataHandler\", \"module\": \"stat\", \"configPath\": \"speedup.json\", \"tableName\": \"stat\"},"
			+ "{\"class\": \"SpeedupDataHandler\", \"module\": \"stat\", \"configPath\": \"speedup.json\", \"tableName\": \"speedup\"}]}";
		// OnLoadConfig is not public, so it is reached by reflection and given a TextAsset built
		// from the string.
		typeof(ModuleManager).GetMethod("OnLoadConfig", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(modules, new object[] { new TextAsset(json) });

		// One config afterwards, and the "stat" module mapped to StatDataHandler, means the second
		// entry for the same module was dropped.
		Assert.Single(modules.moduleConfigs);
		Assert.Same(DataHandler<StatDataHandler>.Instance, modules.moduleDatas["stat"]);
	}

	[Fact]
	public void ThePrefixedTablesAreClearedAloneAndDropDBClearsAll()
	{
		GameFixture.NewSave();
		ModuleManager modules = LoadGameData();
		string folder = Path.Combine(Application.persistentDataPath, "database");
		// Both handlers write a "mark" value, so food.json and guide.json exist before any clear.
		DataHandler<FoodDataHandler>.Instance.SetUserData("mark", 1);
		DataHandler<GuideDataHandler>.Instance.SetUserData("mark", 1);

		// No prefix: the main restaurant's tables stay.
		modules.ClearGameDataByPrefix();
		Assert.True(File.Exists(Path.Combine(folder, "food.json")));

		// With the prefix set, the food write goes to paris_food.json, the only table the next
		// clear removes.
		DataHandlerUtils.ExtraPrefix = "paris_";
		DataHandler<FoodDataHandler>.Instance.SetUserData("mark", 2);
		modules.ClearGameDataByPrefix();
		Assert.False(File.Exists(Path.Combine(folder, "paris_food.json")));
		Assert.True(File.Exists(Path.Combine(folder, "food.json")));
		Assert.True(File.Exists(Path.Combine(folder, "guide.json")));
		// ExtraPrefix is static, so it is reset to keep later writes on the unprefixed tables.
		DataHandlerUtils.ExtraPrefix = "";

		// DropDB removes every table file and the in-memory user data as well, as the null "mark"
		// shows.
		modules.DropDB();
		Assert.False(File.Exists(Path.Combine(folder, "food.json")));
		Assert.False(File.Exists(Path.Combine(folder, "guide.json")));
		Assert.Null(DataHandler<GuideDataHandler>.Instance.GetUserData("mark"));
	}
}
