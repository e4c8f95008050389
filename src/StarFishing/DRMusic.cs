/*
 * Turns one text row of the music table into an asset name, a volume and a loop flag. The string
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
    /// 音乐配置表
    /// </summary>
    public class DRMusic : DataRowBase
    {
        private int m_Id = 0;

        public DRMusic()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 资源名称
        /// </summary>
        public string AssetName
        {
            get;
            private set;
        }

        /// <summary>
        /// 音量
        /// </summary>
        public float Volume
        {
            // A float from float.Parse with no range clamp here, so values above 1 or below 0 pass
            // through.
            get;
            private set;
        }

        /// <summary>
        /// 是否循环(1循环，0不循环)
        /// </summary>
        public bool Loop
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

            // Cells 0 and 2 are skipped; Id, AssetName, Volume and Loop are cells 1, 3, 4 and 5.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            AssetName = splitData[index++];
            Volume = float.Parse(splitData[index++]);
            // bool.Parse accepts only true or false text in any letter case; 1 or 0 throws
            // FormatException.
            Loop = bool.Parse(splitData[index++]);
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
