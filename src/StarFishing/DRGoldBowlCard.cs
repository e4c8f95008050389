/*
 * Turns one text row of the treasure-bowl card table into an Id, a card type, a coin reward and an
 * icon name. The string overload of ParseDataRow reads them by position, and the stream overload
 * logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 聚宝盆卡片配置表
    /// </summary>
    public class DRGoldBowlCard : DataRowBase
    {
        /// <summary>
        /// Returned by Id; 0 before parsing.
        /// </summary>
        private int m_Id = 0;

        public DRGoldBowlCard()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 卡片类型
        /// </summary>
        public int type
        {
            get;
            private set;
        }

        /// <summary>
        /// 奖励金币
        /// </summary>
        public int rewardcoin
        {
            // Parsed with int.Parse, so a reward above 2,147,483,647 throws OverflowException
            // during loading.
            get;
            private set;
        }

        /// <summary>
        /// 卡片图标
        /// </summary>
        public string cardicon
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

            // Only cell 0 is skipped; cells 1 to 4 hold Id, type, rewardcoin and cardicon, so a
            // row needs at least 5 cells.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            type = int.Parse(splitData[index++]);
            rewardcoin = int.Parse(splitData[index++]);
            cardicon = splitData[index++];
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
