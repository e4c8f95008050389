/*
 * Turns one text row of the head-icon table into an Id and an icon name. The string overload of
 * ParseDataRow reads them by position, and the stream overload logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 头像配置表
    /// </summary>
    public class DRHeadIcon : DataRowBase
    {
        private int m_Id = 0;

        public DRHeadIcon()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadIcon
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

            // Cell 1 is Id and cell 3 is HeadIcon, with cells 0 and 2 skipped; the icon text is
            // kept after trimming, with no check that it is non-empty.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            HeadIcon = splitData[index++];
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
