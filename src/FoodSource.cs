/*
 * Defines integer source codes and builds static lookup tables over them. Plain codes use 0 to 7.
 * Four chef bands start at 1000, 2000, 3000 and 4000; each has sub-codes 1 to 11 and 101 to 106
 * added to its base, and a Max code that closes the band. PlateTypes turns a code into one of two
 * plate type numbers, CountFoodSources is a set holding two of the plain codes, and CowboySas is a
 * fixed int-to-int table. All tables are built once when the class is first used, from the values
 * the constants and plate type fields hold at that time.
 */
using System.Collections.Generic;

public class FoodSource {
    /// <summary>
    /// Plain codes stay below 1000, so none of them falls inside a chef band. A new plain code must
    /// stay below 1000 too, or it would share a value with a chef code.
    /// </summary>
    public const int None = 0;
    public const int Compound = 1;
    public const int Buy = 2;
    public const int Produce = 3;
    public const int Reward = 4;
    public const int QuickBuy = 5;
    public const int Guide = 6;
    public const int AutoCompound = 7;
    /// <summary>
    /// Each chef constant is its band base plus its suffix: Chef105 is 1000 + 105 = 1105. The bands
    /// are 1000 apart, so the same suffix in the next band is 1000 higher, as with Chef3 at 1003
    /// and ChefUpgrade3 at 2003.
    /// </summary>
    public const int Chef = 1000;
    public const int Chef1 = 1001;
    public const int Chef2 = 1002;
    public const int Chef3 = 1003;
    public const int Chef4 = 1004;
    public const int Chef5 = 1005;
    public const int Chef6 = 1006;
    public const int Chef7 = 1007;
    public const int Chef8 = 1008;
    public const int Chef9 = 1009;
    public const int Chef10 = 1010;
    public const int Chef11 = 1011;
    public const int Chef101 = 1101;
    public const int Chef102 = 1102;
    public const int Chef103 = 1103;
    public const int Chef104 = 1104;
    public const int Chef105 = 1105;
    public const int Chef106 = 1106;
    /// <summary>
    /// ChefMax is 1999, the top of the band, so every code from Chef through ChefMax belongs to it.
    /// The suffixes stop at 106, which leaves unused values below it.
    /// </summary>
    public const int ChefMax = 1999;
    /// <summary>
    /// Same layout as the Chef band, shifted up by 1000. Every code here through ChefUpgrade106
    /// maps to gold in PlateTypes, but ChefUpgradeMax has no entry.
    /// </summary>
    public const int ChefUpgrade = 2000;
    public const int ChefUpgrade1 = 2001;
    public const int ChefUpgrade2 = 2002;
    public const int ChefUpgrade3 = 2003;
    public const int ChefUpgrade4 = 2004;
    public const int ChefUpgrade5 = 2005;
    public const int ChefUpgrade6 = 2006;
    public const int ChefUpgrade7 = 2007;
    public const int ChefUpgrade8 = 2008;
    public const int ChefUpgrade9 = 2009;
    public const int ChefUpgrade10 = 2010;
    public const int ChefUpgrade11 = 2011;
    public const int ChefUpgrade101 = 2101;
    public const int ChefUpgrade102 = 2102;
    public const int ChefUpgrade103 = 2103;
    public const int ChefUpgrade104 = 2104;
    public const int ChefUpgrade105 = 2105;
    public const int ChefUpgrade106 = 2106;
    public const int ChefUpgradeMax = 2999;
    /// <summary>
    /// Same layout again, at 3000. Codes 3000 through 3106 map to gold in PlateTypes, and
    /// ChefProduceGoldPlateMax has no entry.
    /// </summary>
    public const int ChefProduceGoldPlate = 3000;
    public const int ChefProduceGoldPlate1 = 3001;
    public const int ChefProduceGoldPlate2 = 3002;
    public const int ChefProduceGoldPlate3 = 3003;
    public const int ChefProduceGoldPlate4 = 3004;
    public const int ChefProduceGoldPlate5 = 3005;
    public const int ChefProduceGoldPlate6 = 3006;
    public const int ChefProduceGoldPlate7 = 3007;
    public const int ChefProduceGoldPlate8 = 3008;
    public const int ChefProduceGoldPlate9 = 3009;
    public const int ChefProduceGoldPlate10 = 3010;
    public const int ChefProduceGoldPlate11 = 3011;
    public const int ChefProduceGoldPlate101 = 3101;
    public const int ChefProduceGoldPlate102 = 3102;
    public const int ChefProduceGoldPlate103 = 3103;
    public const int ChefProduceGoldPlate104 = 3104;
    public const int ChefProduceGoldPlate105 = 3105;
    public const int ChefProduceGoldPlate106 = 3106;
    public const int ChefProduceGoldPlateMax = 3999;
    /// <summary>
    /// Same layout again, at 4000. Codes 4000 through 4106 map to gold in PlateTypes, and
    /// ChefProduceUpgradeMax has no entry.
    /// </summary>
    public const int ChefProduceUpgrade = 4000;
    public const int ChefProduceUpgrade1 = 4001;
    public const int ChefProduceUpgrade2 = 4002;
    public const int ChefProduceUpgrade3 = 4003;
    public const int ChefProduceUpgrade4 = 4004;
    public const int ChefProduceUpgrade5 = 4005;
    public const int ChefProduceUpgrade6 = 4006;
    public const int ChefProduceUpgrade7 = 4007;
    public const int ChefProduceUpgrade8 = 4008;
    public const int ChefProduceUpgrade9 = 4009;
    public const int ChefProduceUpgrade10 = 4010;
    public const int ChefProduceUpgrade11 = 4011;
    public const int ChefProduceUpgrade101 = 4101;
    public const int ChefProduceUpgrade102 = 4102;
    public const int ChefProduceUpgrade103 = 4103;
    public const int ChefProduceUpgrade104 = 4104;
    public const int ChefProduceUpgrade105 = 4105;
    public const int ChefProduceUpgrade106 = 4106;
    public const int ChefProduceUpgradeMax = 4999;

	/// <summary>
	/// These must stay declared above PlateTypes. Static initializers run in textual order, so if
	/// they moved below it, the table would be filled with 0. They are plain static ints, not
	/// const, so reassigning them later leaves the values already stored in PlateTypes unchanged.
	/// </summary>
	public static int PlateTypeGold = 1;
	public static int PlateTypeSilver = 2;
	
    /// <summary>
    /// Maps a source to its plate type. None, Compound, QuickBuy, AutoCompound and the Chef codes
    /// have no entry, so indexing with them throws KeyNotFoundException. Use TryGetValue for those.
    /// A key added twice, even through another name with the same value, throws when the class is
    /// first used.
    /// </summary>
    public static Dictionary<int, int> PlateTypes = new Dictionary<int, int>{
        {Buy, PlateTypeGold}, {Produce, PlateTypeSilver}, {Reward, PlateTypeGold}, {Guide, PlateTypeSilver}, 
        {ChefProduceUpgrade, PlateTypeGold}, {ChefProduceUpgrade1, PlateTypeGold}, {ChefProduceUpgrade2, PlateTypeGold}, {ChefProduceUpgrade3, PlateTypeGold}, {ChefProduceUpgrade4, PlateTypeGold},
        {ChefProduceUpgrade5, PlateTypeGold}, {ChefProduceUpgrade6, PlateTypeGold}, {ChefProduceUpgrade7, PlateTypeGold}, {ChefProduceUpgrade8, PlateTypeGold}, {ChefProduceUpgrade9, PlateTypeGold},
        {ChefProduceUpgrade10, PlateTypeGold}, {ChefProduceUpgrade11, PlateTypeGold}, {ChefProduceUpgrade101, PlateTypeGold}, {ChefProduceUpgrade102, PlateTypeGold}, {ChefProduceUpgrade103, PlateTypeGold},
        {ChefProduceUpgrade104, PlateTypeGold}, {ChefProduceUpgrade105, PlateTypeGold}, {ChefProduceUpgrade106, PlateTypeGold}, {ChefUpgrade, PlateTypeGold}, {ChefUpgrade1, PlateTypeGold}, {ChefUpgrade2, PlateTypeGold},
        {ChefUpgrade3, PlateTypeGold}, {ChefUpgrade4, PlateTypeGold}, {ChefUpgrade5, PlateTypeGold}, {ChefUpgrade6, PlateTypeGold}, {ChefUpgrade7, PlateTypeGold}, {ChefUpgrade8, PlateTypeGold},
        {ChefUpgrade9, PlateTypeGold}, {ChefUpgrade10, PlateTypeGold}, {ChefUpgrade11, PlateTypeGold}, {ChefUpgrade101, PlateTypeGold}, {ChefUpgrade102, PlateTypeGold}, {ChefUpgrade103, PlateTypeGold},
        {ChefUpgrade104, PlateTypeGold}, {ChefUpgrade105, PlateTypeGold}, {ChefUpgrade106, PlateTypeGold}, {ChefProduceGoldPlate, PlateTypeGold}, {ChefProduceGoldPlate1, PlateTypeGold}, {ChefProduceGoldPlate2, PlateTypeGold},
        {ChefProduceGoldPlate3, PlateTypeGold}, {ChefProduceGoldPlate4, PlateTypeGold}, {ChefProduceGoldPlate5, PlateTypeGold}, {ChefProduceGoldPlate6, PlateTypeGold}, {ChefProduceGoldPlate7, PlateTypeGold}, {ChefProduceGoldPlate8, PlateTypeGold},
        {ChefProduceGoldPlate9, PlateTypeGold}, {ChefProduceGoldPlate10, PlateTypeGold}, {ChefProduceGoldPlate11, PlateTypeGold}, {ChefProduceGoldPlate101, PlateTypeGold}, {ChefProduceGoldPlate102, PlateTypeGold}, {ChefProduceGoldPlate103, PlateTypeGold},
        {ChefProduceGoldPlate104, PlateTypeGold}, {ChefProduceGoldPlate105, PlateTypeGold}, {ChefProduceGoldPlate106, PlateTypeGold}
    };

    /// <summary>
    /// Keys run from 1 to 19 with no gaps. The values are all distinct and not in order: key 3
    /// gives 11 and key 4 gives 2. Indexing with a key outside 1 to 19 throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, int> CowboySas = new Dictionary<int, int> {
        {1, 17}, {2, 1}, {3, 11}, {4, 2}, {5, 25}, {6, 8}, {7, 4}, {8, 36}, {9, 29}, {10, 38}, {11, 23},
        {12, 9}, {13, 33}, {14, 14}, {15, 15}, {16, 32}, {17, 13}, {18, 18}, {19, 26}
    };

    /// <summary>
    /// Holds only Buy (2) and QuickBuy (5), so Contains is true for those two codes and false for
    /// every other code, chef codes included. QuickBuy is in this set even though it has no
    /// PlateTypes entry.
    /// </summary>
    public static HashSet<int> CountFoodSources = new HashSet<int>{Buy, QuickBuy};
}
