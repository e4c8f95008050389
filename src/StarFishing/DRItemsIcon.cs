/*
 * Turns one text row of the item-icon table into the icon names a single item uses on different
 * screens, plus the icon and scale used for fish drops and capture bombs. The string overload of
 * ParseDataRow reads cells by position. All text cells are kept as trimmed strings, and the two
 * scale cells go through DataTableExtension.ParseVector3. The stream overload logs a warning and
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
    /// 物品图标(道具有关Effect预制体)
    /// </summary>
    public class DRItemsIcon : DataRowBase
    {
        /// <summary>
        /// Backing value for Id, set from cell 1.
        /// </summary>
        private int m_Id = 0;

        public DRItemsIcon()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 对应道具名称
        /// </summary>
        public string ItemName
        {
            get;
            private set;
        }

        /// <summary>
        /// 领取界面图标
        /// </summary>
        public string UIGetItemIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 邮件界面图标
        /// </summary>
        public string UIMailItemIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 背包界面图标
        /// </summary>
        public string UIBagItemIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 签到界面图标
        /// </summary>
        public string UISignIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 商城礼包
        /// </summary>
        public string UIShopGift
        {
            get;
            private set;
        }

        /// <summary>
        /// 聚宝盆图标
        /// </summary>
        public string UITreasureBowlIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 竞技场图标
        /// </summary>
        public string UIArena
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取鱼获得的道具图标
        /// </summary>
        public string FishTakeIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取鱼获得的道具图标的缩放
        /// </summary>
        public Vector3 FishTakeItemScale
        {
            // Filled from cell 12 by ParseVector3; its format rules come from that helper.
            get;
            private set;
        }

        /// <summary>
        /// 获取鱼获得的道具图标
        /// </summary>
        public string FishBombIcon
        {
            // Read from cell 13, after FishTakeItemScale.
            get;
            private set;
        }

        /// <summary>
        /// 捕获炸弹的道具图标
        /// </summary>
        public Vector3 FishBombScale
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

            // Cells 0 and 2 are skipped, Id is cell 1, and the twelve properties follow in
            // declaration order in cells 3 to 14, so a row needs at least 15 cells. Inserting a
            // column shifts every later property.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            // String cells get no conversion, so an empty cell simply becomes an empty name.
            ItemName = splitData[index++];
            UIGetItemIcon = splitData[index++];
            UIMailItemIcon = splitData[index++];
            UIBagItemIcon = splitData[index++];
            UISignIcon = splitData[index++];
            UIShopGift = splitData[index++];
            UITreasureBowlIcon = splitData[index++];
            UIArena = splitData[index++];
            FishTakeIcon = splitData[index++];
            // ParseVector3 is used for cells 12 and 14 only.
            FishTakeItemScale = DataTableExtension.ParseVector3(splitData[index++]);
            FishBombIcon = splitData[index++];
            FishBombScale = DataTableExtension.ParseVector3(splitData[index++]);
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
