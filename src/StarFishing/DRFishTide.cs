/*
 * Turns one text row of the level fish-tide table into a read-only record. The record holds the
 * tide and path it belongs to, its speed, the fish ids to spawn with their wait times, drop item
 * ids, display lists, a rotation flag and an offset. The string overload of ParseDataRow cuts the
 * row out of the shared source text, splits and trims it, then reads cells by position with a
 * running index. Every setter is private, so that method is the only writer. The stream overload
 * reads nothing, logs a warning and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 关卡鱼潮配置表(以鱼潮的方式在create_pos生成鱼)
    /// </summary>
    public class DRFishTide : DataRowBase
    {
        /// <summary>
        /// Backing value for Id; it stays 0 until ParseDataRow reads cell 1.
        /// </summary>
        private int m_Id = 0;

        public DRFishTide()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 关卡鱼潮编号
        /// </summary>
        public int TideId
        {
            get;
            private set;
        }

        /// <summary>
        /// 路径编号
        /// </summary>
        public int PathId
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼潮速度(前期鱼潮游动速度可以是0.5倍，中期1倍游动速度，后期8倍游动速度)
        /// </summary>
        public float Speed
        {
            get;
            private set;
        }

        /// <summary>
        /// 创建的鱼类型序列(以英文逗号隔开，按顺序创建)
        /// </summary>
        public List<int> FishIdList
        {
            get;
            private set;
        }

        /// <summary>
        /// 每次创建间隔时间段(以英文逗号隔开，时间单位为（秒）。如果数量比鱼列表少一条，默认最后一条间隔时间为0秒)
        /// </summary>
        public List<float> WaiteTimeList
        {
            get;
            private set;
        }

        /// <summary>
        /// 特殊鱼掉落物品编号(配合特殊鱼前端实体，当有特殊鱼死去后会掉落物品在对天的位置生成)
        /// </summary>
        public List<int> FishTakeItemIdList
        {
            get;
            private set;
        }

        /// <summary>
        /// 鱼潮等待时间
        /// </summary>
        public float WaiteLastTime
        {
            get;
            private set;
        }

        /// <summary>
        /// 显示鱼类型前端表现
        /// </summary>
        public List<int> ShowFishTypes
        {
            get;
            private set;
        }

        /// <summary>
        /// 因为前端表现显示鱼类型的数量
        /// </summary>
        public List<int> ShowFishCount
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否旋转(true旋转，false不旋转)
        /// </summary>
        public bool IsRotate
        {
            get;
            private set;
        }

        /// <summary>
        /// 偏移
        /// </summary>
        public float Offset
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads by fixed position: cell 1 is Id, cell 3 is TideId and cells 4 to 13 are the
        /// remaining properties in declaration order, so a row needs at least 14 cells. Too few
        /// cells throws IndexOutOfRangeException and bad number or boolean text throws
        /// FormatException, so the method returns true or throws, never false. Fields assigned
        /// before the failing cell keep their new values.
        /// </summary>
        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] splitData = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < splitData.Length; i++)
            {
                splitData[i] = splitData[i].Trim(DataTableExtension.DataTrimSeparators);
            }

            int index = 0;
            // Cell 0 is never read.
            index++;
            m_Id = int.Parse(splitData[index++]);
            // Cell 2 is skipped too, which puts TideId at cell 3.
            index++;
            TideId = int.Parse(splitData[index++]);
            PathId = int.Parse(splitData[index++]);
            // float.Parse follows the current culture's decimal separator.
            Speed = float.Parse(splitData[index++]);
            FishIdList = DataTableExtension.ParseListInt(splitData[index++]);
            WaiteTimeList = DataTableExtension.ParseListFloat(splitData[index++]);
            FishTakeItemIdList = DataTableExtension.ParseListInt(splitData[index++]);
            WaiteLastTime = float.Parse(splitData[index++]);
            ShowFishTypes = DataTableExtension.ParseListInt(splitData[index++]);
            ShowFishCount = DataTableExtension.ParseListInt(splitData[index++]);
            // bool.Parse accepts only true or false, in any letter case.
            IsRotate = bool.Parse(splitData[index++]);
            Offset = float.Parse(splitData[index++]);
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
