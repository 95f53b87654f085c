/*
 * Holds two small helpers: DpsObject pairs a dps value with a time, and GObjectStack gives indices
 * 0 to 5 to six kinds of node, with Max as their count.
 */
using DG.Tweening;
using UnityEngine;
using FairyGUI;
using Spine;
using Spine.Unity;

namespace EducationUI
{
    internal class DpsObject
    {
        public double dps;
        public float time;

        public DpsObject(double dps, float time)
        {
            this.dps = dps;
            this.time = time;
        }
    }

    internal class GObjectStack
    {
        public static int FoodNode = 0;
        public static int FoodCircleNode = 1;
        public static int CoinBoomNode = 2;
        public static int TapDpsAniNode = 3;
        public static int BossBloodNode = 4;
        public static int DPSAniNode = 5;
        public static int Max = 6;
    }
}
