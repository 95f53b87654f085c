/*
 * Drives a six-cell FairyGUI turntable. After construction, awake collects the cell children
 * through adapterNode, which ConstructFromXML assigns. reloadData stops running actions, picks a
 * random turn status and fills each cell from the reward config. playAni builds a DOTween sequence
 * that spins the item node to the angle for a result index, then invokes the callback.
 */
using DG.Tweening;
using FairyGUI;
using System;
using Utils = FairyGUI.Utils;
using System.Collections.Generic;
using System.Linq;

namespace TurntableUI
{
    public class TurntableMainNode : GComponent
    {
        List<TurntableCellNode> _cellList;

        public TurntableAdapterNode adapterNode;

        public const string URL = "ui://ghv9xgseqqb015";

        public TurntableMainNode()
        {
        }

        override public void ConstructFromResource()
        {
            base.ConstructFromResource();

            awake();
        }

        override public void Dispose()
        {
            onGObjectDestroy();

            base.Dispose();
        }

        void onGObjectDestroy()
        {

        }

        /// <summary>
        /// Read as _aniDelays[i + 1] in playAni, so the first entry is never used. Each value is
        /// divided by 30 to give a step duration; the first step, for example, lasts 11/30 ≈ 0.37
        /// s.
        /// </summary>
        static List<float> _aniDelays = new List<float>() { 0, 11, 9, 8, 7, 7, 7, 8, 8, 10, 11, 13, 14, 48, 15, 4 };

        /// <summary>
        /// Fifteen steps: the first twelve each add 120 degrees. The last three are replaced by
        /// positions derived from the target angle.
        /// </summary>
        static List<float> _aniRotations = new List<float>() { 120f, 120f, 120f, 120f, 120f, 120f, 120f, 120f, 120f, 120f, 120f, 120f, 138.25f, -20.25f, 2f };

        /// <summary>
        /// Maps a result index to its landing angle; the six cells are 60 degrees apart, and index
        /// 0 lands at 360.
        /// </summary>
        static List<float> _rotations = new List<float>() { 360f, 300f, 240f, 180f, 120f, 60f };

        void awake()
        {
            _cellList = new List<TurntableCellNode>();
            for (int i = 1; i <= 6; i++)
            {
                TurntableCellNode tempNode = (adapterNode.mainNode.tableNode.itemNode.GetChild($"cellNode{i}") as TurntableCellNode);
                _cellList.Add(tempNode);
            }
        }

        public void reloadData()
        {
            FairyGUIAction.stopAllActions(adapterNode.mainNode.tableNode.itemNode, false);
            // The modulo keeps the random index within the six statuses.
            int tempIndex = IntConvert.toCCRandomIndex(1000) % (_rotations.Count);
            adapterNode.mainNode.tableNode.turnStatus.selectedIndex = tempIndex;
            var tempDic = EducationUI.EducationNode.Instance.mainData.turntableData.config.rewardList;
            for (int i = 0; i < _cellList.Count; i++)
            {
                var tempNode = _cellList[i];
                // The reward list is keyed from 1, and each cell takes the first entry for its
                // key.
                tempNode.reloadData(tempDic[i + 1][0]);
            }
        }

        public void playAni(int retIndex, PlayCompleteCallback onComplete)
        {
            var tempTableNode = adapterNode.mainNode.tableNode.itemNode;
            var tempSeq = FairyGUIAction.CreateSequence(tempTableNode, true);
            float tempRotate = _rotations[retIndex];
            // Normalizing to a single turn keeps repeated spins from accumulating angle; a
            // rotation of 750 becomes 30.
            float tempAngle = tempTableNode.rotation % 360;
            adapterNode.mainNode.tableNode.itemNode.rotation = tempAngle;
            float tempCurRotate = tempAngle;
            float tempMinRotate = 1440 + tempAngle;
            float tempMaxRotate = 1440 + tempRotate;
            float tempTargetRotate = 0;
            // The target is at least four full turns past the start. With current 200 and index 3
            // (180), min 1640 exceeds max 1620, so a fifth turn gives 1980.
            if (tempMinRotate > tempMaxRotate)
            {
                tempTargetRotate = 1800 + tempRotate;
            }
            else
            {
                tempTargetRotate = tempMaxRotate;
            }
            for (int i = 0; i < _aniRotations.Count; i++)
            {
                float tempDelay = _aniDelays[i + 1] / 30f;
                float aniRotate = _aniRotations[i];
                tempCurRotate += aniRotate;
                Ease tempEase = Ease.Linear;
                if (i == 0)
                {
                    tempEase = Ease.InSine;
                }
                else if (i == 12 || i == 13 || i == 14)
                {
                    // Steps 12 and 13 overshoot and then undershoot the target before step 14
                    // settles exactly. For a target of 1980, these are about 2003.16, then
                    // 1977.46, then 1980.
                    if (i == 14)
                    {
                        tempCurRotate = tempTargetRotate;
                    }
                    else if (i == 12)
                    {
                        tempCurRotate = tempTargetRotate * 1.0116987f;
                    }
                    else
                    {
                        tempCurRotate = tempTargetRotate * 0.99871796f;
                    }
                }
                tempSeq.Append(tempTableNode.DoTweenRotate(tempCurRotate, tempDelay, true).SetEase(tempEase));
            }
            // Marks the main node's batching state for recomputation on every tween update while
            // the table rotates.
            tempSeq.OnUpdate(() =>
            {
                adapterNode.mainNode.InvalidateBatchingState();
            });
            // Holds for half a second after the wheel stops before the callback runs.
            tempSeq.AppendInterval(0.5f).OnComplete(() =>
            {
                onComplete();
            });
        }

        public static TurntableMainNode CreateInstance()
        {
            return (TurntableMainNode)UIPackage.CreateObject("TurntableUI", "TurntableMainNode");
        }

        override public void ConstructFromXML(Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (TurntableAdapterNode)this.GetChildAt(0);
        }
    }
}
