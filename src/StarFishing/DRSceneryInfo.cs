/*
 * Turns one text row of the scene table into a scene record: scene id, prefab name, image list,
 * allowed player level range, display name, weapon value range and a new-player flag. The string
 * overload of ParseDataRow reads cells by position, and the stream overload logs a warning and
 * returns false.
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
    /// 场景配置表
    /// </summary>
    public class DRSceneryInfo : DataRowBase
    {
        private int m_Id = 0;

        public DRSceneryInfo()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 场景Id(场景唯一标识)
        /// </summary>
        public int SceneryId
        {
            get;
            private set;
        }

        /// <summary>
        /// 场景预制体名称
        /// </summary>
        public string PrefabName
        {
            get;
            private set;
        }

        /// <summary>
        /// 无险滩场景图片(英文逗号隔开)
        /// </summary>
        public List<string> SceneImgList
        {
            get;
            private set;
        }

        /// <summary>
        /// 进入该场景最小等级
        /// </summary>
        public int UserMinLevel
        {
            // Read separately from UserMaxLevel; nothing here checks that the minimum is not above
            // the maximum.
            get;
            private set;
        }

        /// <summary>
        /// 能进入该场景最大等级
        /// </summary>
        public int UserMaxLevel
        {
            get;
            private set;
        }

        /// <summary>
        /// 该场景名称
        /// </summary>
        public string SceneryName
        {
            get;
            private set;
        }

        /// <summary>
        /// 无双鱼最小倍率
        /// </summary>
        public int MinWeaponValue
        {
            get;
            private set;
        }

        /// <summary>
        /// 无双鱼最大倍率
        /// </summary>
        public int MaxWeaponValue
        {
            get;
            private set;
        }

        /// <summary>
        /// 新手场狩猎场解锁条件
        /// </summary>
        public bool IsNewHandScene
        {
            // Filled by bool.Parse, so the cell must read true or false in any letter case.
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

            // Unlike most tables here, cell 2 is read, as SceneryId, and cell 3 is skipped. Cell 0
            // is skipped too, and the last field, IsNewHandScene, is cell 11, so a row needs at
            // least 12 cells.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            SceneryId = int.Parse(splitData[index++]);
            index++;
            PrefabName = splitData[index++];
            // SceneImgList comes from DataTableExtension.ParseListString and is the only list
            // cell.
            SceneImgList = DataTableExtension.ParseListString(splitData[index++]);
            UserMinLevel = int.Parse(splitData[index++]);
            UserMaxLevel = int.Parse(splitData[index++]);
            SceneryName = splitData[index++];
            // MinWeaponValue and MaxWeaponValue are read independently, with no ordering check.
            MinWeaponValue = int.Parse(splitData[index++]);
            MaxWeaponValue = int.Parse(splitData[index++]);
            IsNewHandScene = bool.Parse(splitData[index++]);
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
