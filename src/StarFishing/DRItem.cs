/*
 * Turns one text row of the item table into a read-only record of name, description, icon name,
 * sort level and item type code. The string overload of ParseDataRow reads the cells by position,
 * and the stream overload logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 物品配置表
    /// </summary>
    public class DRItem : DataRowBase
    {
        /// <summary>
        /// Backing value for Id, set from cell 1.
        /// </summary>
        private int m_Id = 0;

        public DRItem()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string ItemName
        {
            get;
            private set;
        }

        /// <summary>
        /// 物品描述
        /// </summary>
        public string Desc
        {
            get;
            private set;
        }

        /// <summary>
        /// 图标名称
        /// </summary>
        public string IconName
        {
            get;
            private set;
        }

        /// <summary>
        /// 排序等级
        /// </summary>
        public int SortLevel
        {
            get;
            private set;
        }

        /// <summary>
        /// 物品类型(0.金币，1.钻石，2.清理海底能量条，3.增加道具含字段唯一,4,小愿望卡，5.大愿望卡，6.捕获炸弹，7，幸运卡牌18.高倍卡牌
        /// 9.聚宝盆卡，10.冰冻炸弹，11.幸运云20.宝物碎片30.天梯：启程之证)
        /// </summary>
        public int ItemType
        {
            // Kept as the raw int from the cell; nothing here checks it against the codes listed
            // above.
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

            // Cells 0 and 2 are skipped; Id is cell 1 and ItemName through ItemType are cells 3 to
            // 7, so a row needs at least 8 cells.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            ItemName = splitData[index++];
            Desc = splitData[index++];
            IconName = splitData[index++];
            // int.Parse throws FormatException on non-numeric text, which aborts this row's parse.
            SortLevel = int.Parse(splitData[index++]);
            ItemType = int.Parse(splitData[index++]);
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
