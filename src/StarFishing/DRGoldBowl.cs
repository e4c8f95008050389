/*
 * Turns one text row of the treasure-bowl table into an Id, a coin cost and a box icon name, read
 * by position in the string overload of ParseDataRow. The stream overload logs a warning and
 * returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 聚宝盆
    /// </summary>
    public class DRGoldBowl : DataRowBase
    {
        private int m_Id = 0;

        public DRGoldBowl()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 消耗金币
        /// </summary>
        public long needcoin
        {
            // Parsed with long.Parse, so costs above the int range are accepted; text outside the
            // long range throws OverflowException.
            get;
            private set;
        }

        /// <summary>
        /// 宝箱图标
        /// </summary>
        public string boxicon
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

            // Unlike most tables here, only cell 0 is skipped: cells 1, 2 and 3 are Id, needcoin
            // and boxicon.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            needcoin = long.Parse(splitData[index++]);
            boxicon = splitData[index++];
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
