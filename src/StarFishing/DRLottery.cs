/*
 * Turns one text row of the celebration lottery table into a prize record: an Id, an item id, an
 * item count, a display name and an icon name. The string overload of ParseDataRow reads these by
 * position, and the stream overload logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 庆典——抽奖
    /// </summary>
    public class DRLottery : DataRowBase
    {
        private int m_Id = 0;

        public DRLottery()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 物品ID
        /// </summary>
        public int LotteryItemId
        {
            // Holds an item id as a plain int; nothing here checks that the item exists in another
            // table.
            get;
            private set;
        }

        /// <summary>
        /// 物品数量
        /// </summary>
        public int LotteryItemCount
        {
            get;
            private set;
        }

        /// <summary>
        /// 物品名称
        /// </summary>
        public string LotteryItemName
        {
            get;
            private set;
        }

        /// <summary>
        /// 物品图标
        /// </summary>
        public string LotteryItemIcon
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

            // Cells 0 and 2 are skipped; Id is cell 1, LotteryItemId and LotteryItemCount are
            // cells 3 and 4, and name and icon are cells 5 and 6, so a row needs at least 7 cells.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            LotteryItemId = int.Parse(splitData[index++]);
            // int.Parse accepts a leading sign, so a negative count is not rejected here.
            LotteryItemCount = int.Parse(splitData[index++]);
            LotteryItemName = splitData[index++];
            LotteryItemIcon = splitData[index++];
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
