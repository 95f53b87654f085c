/*
 * Assigns distinct integer ids 1 to 11 to on-screen elements, so code can name an element by
 * number; a new element needs an unused value.
 */
using UnityEngine;
using FairyGUI;


public class EduUI
{
    public const int Output = 1;
    public const int ResourceGold = 2;
    public const int ResourceGem = 3;
    public const int BuyButton = 4;
    public const int Lv = 5;
    public const int Chef = 6;
    public const int RightButton = 7;
    public const int SpeedButton = 8;
    public const int Event = 9;
    public const int Collect = 10;
    public const int ReloadName = 11;
}
