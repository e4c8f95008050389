/*
 * Turns one text row of the exchange-scene item table into an Id and an icon path. The string
 * overload of ParseDataRow reads them by position, and the stream overload logs a warning and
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
    /// 兑换中心场景道具
    /// </summary>
    public class DRItemShop : DataRowBase
    {
        /// <summary>
        /// Backing value for Id; 0 until parsing sets it.
        /// </summary>
        private int m_Id = 0;

        public DRItemShop()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 图标路径
        /// </summary>
        public string IconName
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

            // Cell 1 is Id and cell 3 is IconName, skipping cells 0 and 2; a row with fewer than 4
            // cells throws IndexOutOfRangeException.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            IconName = splitData[index++];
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
