/*
 * Turns one text row of the game-prop table into an Id and an EntityId. The string overload of
 * ParseDataRow fills both by position, and the stream overload logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    /// <summary>
    /// 游戏道具表
    /// </summary>
    public class DRGameProps : DataRowBase
    {
        /// <summary>
        /// Returned by Id; 0 until ParseDataRow runs.
        /// </summary>
        private int m_Id = 0;

        public DRGameProps()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 实体封装ID
        /// </summary>
        public int EntityId
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads cell 1 as Id and cell 3 as EntityId, skipping cells 0 and 2, so a row needs at
        /// least 4 cells; int.Parse throws FormatException on non-numeric text.
        /// </summary>
        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] splitData = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < splitData.Length; i++)
            {
                splitData[i] = splitData[i].Trim(DataTableExtension.DataTrimSeparators);
            }

            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            EntityId = int.Parse(splitData[index++]);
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
