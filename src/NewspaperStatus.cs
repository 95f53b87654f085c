/*
 * Integer codes for a newspaper's state; new entries built from config start as Lock.
 */
using UnityEngine;

public class NewspaperStatus
{
	public const int None = 0;				// 不存在
	public const int Lock = 1;				// 上锁的
	public const int Unlock = 2;			// 解开的	
	public const int Close = 3;				// 关闭的


	public NewspaperStatus ()
	{

	}
}
