/*
 * Turns one text row of the function-open table into a read-only record: an enable list, a local
 * position, an object name, a form id and a child row id. The string overload of ParseDataRow
 * fills these by position; the stream overload logs a warning and returns false.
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
    /// 功能开启表
    /// </summary>
    public class DRFunctionOpen : DataRowBase
    {
        private int m_Id = 0;

        public DRFunctionOpen()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public List<string> IsEnable
        {
            // Stored as the string list from DataTableExtension.ParseListString; no boolean
            // conversion happens here.
            get;
            private set;
        }

        /// <summary>
        /// 本地坐标
        /// </summary>
        public Vector3 LocalPosition
        {
            get;
            private set;
        }

        /// <summary>
        /// 对象名称
        /// </summary>
        public string ObjectName
        {
            get;
            private set;
        }

        /// <summary>
        /// 开起来完成后开启的表单ID
        /// </summary>
        public int FormId
        {
            get;
            private set;
        }

        /// <summary>
        /// 子物体ID,对应FunctionOpen表中的ID
        /// </summary>
        public int ChildID
        {
            // Read as a plain int; nothing here checks that a row with that id exists in the same
            // table.
            get;
            private set;
        }

        /// <summary>
        /// Cells 0 and 2 are skipped; Id is cell 1 and the five properties are cells 3 to 7, so a
        /// row needs at least 8 cells or the indexing throws.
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
            IsEnable = DataTableExtension.ParseListString(splitData[index++]);
            LocalPosition = DataTableExtension.ParseVector3(splitData[index++]);
            ObjectName = splitData[index++];
            FormId = int.Parse(splitData[index++]);
            ChildID = int.Parse(splitData[index++]);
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
