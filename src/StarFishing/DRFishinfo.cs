/*
 * Turns one text row of the fish table into a read-only record of a fish's type, display names,
 * effect positions and scales, sound and effect ids, timing values, bomb settings, and lock and
 * display flags. The string overload of ParseDataRow slices the row from the shared source text,
 * splits it on DataTableExtension.DataSplitSeparators, trims each cell with DataTrimSeparators and
 * assigns cells in a fixed order. The private setters leave that method as the only writer. Text
 * cells are stored as is, numbers and flags go through the primitive Parse methods, and vector
 * cells go through DataTableExtension.ParseVector3. The stream overload logs a warning and returns
 * false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 鱼配置表
    /// </summary>
    public class DRFishinfo : DataRowBase
    {
        /// <summary>
        /// Backing value for Id; 0 until cell 1 is parsed.
        /// </summary>
        private int m_Id = 0;

        public DRFishinfo()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 鱼类型
        /// </summary>
        public int fishtype
        {
            get;
            private set;
        }

        /// <summary>
        /// 预设名称
        /// </summary>
        public string spriteName
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼名称
        /// </summary>
        public string name
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼倍率
        /// </summary>
        public string multiplyingPower
        {
            // Kept as raw cell text; nothing here converts it to a number, so arithmetic on it
            // needs its own parse step.
            get;
            private set;
        }

        /// <summary>
        /// 鱼描述
        /// </summary>
        public string descrition
        {
            get;
            private set;
        }

        /// <summary>
        /// 雷电缩放比例
        /// </summary>
        public Vector3 LightningScale
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼攻击特效播放间隔
        /// </summary>
        public float NextAttackEffectInterval
        {
            get;
            private set;
        }

        /// <summary>
        /// 播放动画(1播放,0不播放)
        /// </summary>
        public float AttackPlayAnimation
        {
            // Parsed with float.Parse rather than bool.Parse, so the cell holds numeric text such
            // as 1 or 0.
            get;
            private set;
        }

        /// <summary>
        /// 生成网时间间隔
        /// </summary>
        public float GenTieSuoInterval
        {
            get;
            private set;
        }

        /// <summary>
        /// 攻击特效(袋子)位置
        /// </summary>
        public Vector3 SpecialTakeItemPosition
        {
            get;
            private set;
        }

        /// <summary>
        /// 攻击特效(袋子)缩放比例
        /// </summary>
        public Vector3 SpecialTakeItemScale
        {
            get;
            private set;
        }

        /// <summary>
        /// 攻击特效(袋子)位置（旋转）
        /// </summary>
        public Vector3 TakeItemPosition
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼游动速度
        /// </summary>
        public float SwimAnimationSpeed
        {
            get;
            private set;
        }

        /// <summary>
        /// 死亡的时候是否抖动(0不抖动,1抖动)
        /// </summary>
        public bool IsDeadShake
        {
            get;
            private set;
        }

        /// <summary>
        /// 死亡音效
        /// </summary>
        public int Deadsound
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否死亡的时候播放死亡音效
        /// </summary>
        public bool IsDeadingPlayDeadSound
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼炸弹音效
        /// </summary>
        public int FishBombSoundId
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否全局播放,(0播放,1不播放)
        /// </summary>
        public bool IsAllListening
        {
            get;
            private set;
        }

        /// <summary>
        /// 被打中音效
        /// </summary>
        public int HitSound
        {
            get;
            private set;
        }

        /// <summary>
        /// 经典场死亡特效
        /// </summary>
        public int ClassicsDeadEffectId
        {
            get;
            private set;
        }

        /// <summary>
        /// 竞技场死亡特效
        /// </summary>
        public int AthleticsDeadEffectId
        {
            get;
            private set;
        }

        /// <summary>
        /// 死亡显示时间
        /// </summary>
        public float DeadShowTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 炸弹半径
        /// </summary>
        public float BombRadius
        {
            get;
            private set;
        }

        /// <summary>
        /// Read from cell 26 with int.Parse, between BombRadius and HideEntityTime.
        /// </summary>
        public int BombCoinCount
        {
            get;
            private set;
        }

        /// <summary>
        /// 隐藏鱼的时间
        /// </summary>
        public float HideEntityTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 铜币炸鱼是否锁鱼(1锁,0不锁)
        /// </summary>
        public bool IsCanLock
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否能点击鱼锁(1能,0不能)
        /// </summary>
        public bool IsCanClickLock
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼速度
        /// </summary>
        public float Speed
        {
            get;
            private set;
        }

        /// <summary>
        /// 显示鱼警报特效（1显示，0不显示）
        /// </summary>
        public bool IsShowAlarm
        {
            get;
            private set;
        }

        /// <summary>
        /// Read from cell 32 with float.Parse.
        /// </summary>
        public float NumbfishRadius
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否显示鱼在屏幕内
        /// </summary>
        public bool IsShow
        {
            get;
            private set;
        }

        /// <summary>
        /// 显示的时候MeshRender层级
        /// </summary>
        public int Order
        {
            get;
            private set;
        }

        /// <summary>
        /// Cells map by position: 1 is Id, 2 is fishtype, 4 to 7 are the four text fields, 8 is
        /// LightningScale, and so on through 34 for Order, so a row needs at least 35 cells. A
        /// short row throws IndexOutOfRangeException and bad numeric or boolean text throws
        /// FormatException. The method then throws instead of returning false, leaving properties
        /// before the bad cell updated and those after it unchanged.
        /// </summary>
        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            // Substring copies just this row out of the shared source text before splitting, so
            // Offset and Length must stay inside the source.
            string[] splitData = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < splitData.Length; i++)
            {
                splitData[i] = splitData[i].Trim(DataTableExtension.DataTrimSeparators);
            }

            int index = 0;
            // Cell 0 is never read.
            index++;
            m_Id = int.Parse(splitData[index++]);
            fishtype = int.Parse(splitData[index++]);
            // Cell 3 is skipped, so the text fields start at cell 4.
            index++;
            spriteName = splitData[index++];
            name = splitData[index++];
            multiplyingPower = splitData[index++];
            descrition = splitData[index++];
            // ParseVector3 handles cells 8, 12, 13 and 14; each must be in the format that helper
            // expects.
            LightningScale = DataTableExtension.ParseVector3(splitData[index++]);
            // float.Parse uses the current culture's number format.
            NextAttackEffectInterval = float.Parse(splitData[index++]);
            AttackPlayAnimation = float.Parse(splitData[index++]);
            GenTieSuoInterval = float.Parse(splitData[index++]);
            SpecialTakeItemPosition = DataTableExtension.ParseVector3(splitData[index++]);
            SpecialTakeItemScale = DataTableExtension.ParseVector3(splitData[index++]);
            TakeItemPosition = DataTableExtension.ParseVector3(splitData[index++]);
            SwimAnimationSpeed = float.Parse(splitData[index++]);
            // Every bool here goes through bool.Parse, which accepts only true or false in any
            // letter case; digit text such as 1 or 0 throws FormatException.
            IsDeadShake = bool.Parse(splitData[index++]);
            Deadsound = int.Parse(splitData[index++]);
            IsDeadingPlayDeadSound = bool.Parse(splitData[index++]);
            FishBombSoundId = int.Parse(splitData[index++]);
            IsAllListening = bool.Parse(splitData[index++]);
            HitSound = int.Parse(splitData[index++]);
            ClassicsDeadEffectId = int.Parse(splitData[index++]);
            AthleticsDeadEffectId = int.Parse(splitData[index++]);
            DeadShowTime = float.Parse(splitData[index++]);
            BombRadius = float.Parse(splitData[index++]);
            BombCoinCount = int.Parse(splitData[index++]);
            HideEntityTime = float.Parse(splitData[index++]);
            IsCanLock = bool.Parse(splitData[index++]);
            IsCanClickLock = bool.Parse(splitData[index++]);
            // Speed comes from cell 30 and is separate from SwimAnimationSpeed in cell 15.
            Speed = float.Parse(splitData[index++]);
            IsShowAlarm = bool.Parse(splitData[index++]);
            NumbfishRadius = float.Parse(splitData[index++]);
            IsShow = bool.Parse(splitData[index++]);
            // Order is the last cell read.
            Order = int.Parse(splitData[index++]);
            index++;

            GeneratePropertyArray();
            return true;
        }

        public override bool ParseDataRow(GameFrameworkSegment<Stream> dataRowSegment)
        {
            Log.Warning("Not implemented ParseDataRow(GameFrameworkSegment<Stream>)");
            return false;
        }
        
        private void GeneratePropertyArray()
        {
        }
    }
}
