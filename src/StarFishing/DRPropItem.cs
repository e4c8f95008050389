/*
 * Turns one text row of the prop table into a prop record. The record holds the icon and name,
 * sort order, price, a type code, the entity ids for the prop and its use effect, a use time and
 * the scene ids where the prop is available. The string overload of ParseDataRow reads cells by
 * position, numeric ones through int.Parse or float.Parse and the scene list through
 * DataTableExtension.ParseListInt. The stream overload logs a warning and returns false.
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
    /// 道具表
    /// </summary>
    public class DRPropItem : DataRowBase
    {
        private int m_Id = 0;

        public DRPropItem()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 道具图标
        /// </summary>
        public string ItemIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 道具名称
        /// </summary>
        public string ItemName
        {
            get;
            private set;
        }

        /// <summary>
        /// 道具排序
        /// </summary>
        public int OrderBy
        {
            get;
            private set;
        }

        /// <summary>
        /// 道具价格
        /// </summary>
        public int Price
        {
            get;
            private set;
        }

        /// <summary>
        /// 道具类型(0锁定,1冰冻,2幸运,3清理海底)
        /// </summary>
        public int ItemType
        {
            // Raw int from the cell; the codes in the summary are not checked here.
            get;
            private set;
        }

        /// <summary>
        /// 道具预制体Id
        /// </summary>
        public int EntityId
        {
            // An entity id as a plain int; not checked against any entity table here.
            get;
            private set;
        }

        /// <summary>
        /// 道具使用时预制体Id
        /// </summary>
        public int EffectEntityId
        {
            get;
            private set;
        }

        /// <summary>
        /// 道具使用时间
        /// </summary>
        public float ShowTime
        {
            // Parsed with float.Parse, which reads the decimal separator of the current culture.
            get;
            private set;
        }

        /// <summary>
        /// 哪些场景可用
        /// </summary>
        public List<int> ShowScene
        {
            get;
            private set;
        }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] splitData = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < splitData.Length; i++)
            {
                splitData[i] = splitData[i].Trim(DataTableExtension.DataTrimSeparators);
            }

            // Cells 0 and 2 are skipped; Id is cell 1 and ItemIcon through ShowScene are cells 3
            // to 11, so a row needs at least 12 cells.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            ItemIcon = splitData[index++];
            ItemName = splitData[index++];
            OrderBy = int.Parse(splitData[index++]);
            Price = int.Parse(splitData[index++]);
            ItemType = int.Parse(splitData[index++]);
            EntityId = int.Parse(splitData[index++]);
            EffectEntityId = int.Parse(splitData[index++]);
            ShowTime = float.Parse(splitData[index++]);
            // ShowScene is the last cell and the only list.
            ShowScene = DataTableExtension.ParseListInt(splitData[index++]);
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
