/*
 * Shared string values for UI controller states; the fields are static but not readonly, so code
 * can reassign them.
 */
using UnityEngine;
using FairyGUI;
using GameDesign;

/*
按设计修改UI Controller默认值定义类
 */
public sealed class ControllerDefine
{
	public static string		None	= "none";
	public static string		Normal	= "normal";
	public static string		YES		= "yes";
	public static string		NO		= "no";
	public static string		Show		= "show";
	public static string		Hide		= "hide";
	
	public static string		Max		= "max";
}
