/*
 * Holds three fixed tuning values: a tap rate, a cap on tap count and a produce time.
 */
using UnityEngine;
using FairyGUI;


public class EduProduce
{
    public const float TapRate = 0.08f;
    public const int TapMaxCount = 6;
    public const float ProduceTime = 2f;
}
