/*
 * Turns one text row of the pay-type table into an Id and four text fields: the server pay type,
 * icon, name and description. The string overload of ParseDataRow reads them by position, and the
 * stream overload logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 支付宝支付类型
    /// </summary>
    public class DRPayType : DataRowBase
    {
        private int m_Id = 0;

        public DRPayType()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 服务器类型
        /// </summary>
        public string ServerPayType
        {
            // Kept as text; no mapping to a numeric type happens here.
            get;
            private set;
        }

        /// <summary>
        /// 支付图标
        /// </summary>
        public string PayIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 支付名称
        /// </summary>
        public string PayName
        {
            get;
            private set;
        }

        /// <summary>
        /// 支付描述
        /// </summary>
        public string PayDes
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

            // Only cell 0 is skipped: Id is cell 1 and the four strings are cells 2 to 5, so a row
            // needs at least 6 cells. Only Id goes through int.Parse, so it is the only cell that
            // can raise a FormatException.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            ServerPayType = splitData[index++];
            PayIcon = splitData[index++];
            PayName = splitData[index++];
            PayDes = splitData[index++];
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
