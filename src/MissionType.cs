/*
 * Integer mission type codes, with Types mapping the type strings from mission config to those
 * codes. All-type missions also advance when other missions in their group complete.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionType
{
	public const int All 		= 1;
	public const int TapButton 	= 2;
	public const int HealZombies = 3;
	public const int BuyPlants = 4;
	public const int WatchAds = 5;
	public static Dictionary<string, int> Types = new Dictionary<string, int>(){
		{"all", All}, {"tapButton", TapButton}, {"healZombies", HealZombies}, {"buyPlants", BuyPlants}, {"watchAds", WatchAds}
	};
}
