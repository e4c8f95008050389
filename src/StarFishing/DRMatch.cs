/*
 * Turns one text row of the arena table into a match record. The record holds the match type and
 * name, the weapon level, the hatching weapon type with a min and max, the entry fee with
 * increment and cap, the score increment and cap, the settlement time in seconds, the award ids to
 * show and the scene id. The string overload of ParseDataRow reads every field by position, using
 * int.Parse for numbers and DataTableExtension.ParseListInt for the award list. The stream
 * overload logs a warning and returns false.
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
    /// 竞技场
    /// </summary>
    public class DRMatch : DataRowBase
    {
        private int m_Id = 0;

        public DRMatch()
        {
        }

        public override int Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public int matchType
        {
            get;
            private set;
        }

        /// <summary>
        /// 场次名称
        /// </summary>
        public string name
        {
            get;
            private set;
        }

        /// <summary>
        /// 武器等级
        /// </summary>
        public int weaponval
        {
            get;
            private set;
        }

        /// <summary>
        /// 孵化武器
        /// </summary>
        public int weapon_type
        {
            get;
            private set;
        }

        /// <summary>
        /// 孵化武器最小值
        /// </summary>
        public int min_weapon
        {
            // Read independently of max_weapon; nothing here checks that min_weapon is not above
            // max_weapon.
            get;
            private set;
        }

        /// <summary>
        /// 孵化武器最大值
        /// </summary>
        public int max_weapon
        {
            get;
            private set;
        }

        /// <summary>
        /// 报名费
        /// </summary>
        public int entry_fee
        {
            get;
            private set;
        }

        /// <summary>
        /// 报名费 增量
        /// </summary>
        public int fee_add
        {
            // Read as is; how the increment and fee_max combine is left to the code using them.
            get;
            private set;
        }

        /// <summary>
        /// 报名费 最大值
        /// </summary>
        public int fee_max
        {
            get;
            private set;
        }

        /// <summary>
        /// 分数
        /// </summary>
        public int score_add
        {
            get;
            private set;
        }

        /// <summary>
        /// 分数 最大值
        /// </summary>
        public int score_max
        {
            get;
            private set;
        }

        /// <summary>
        /// 场次结算时间 单位S
        /// </summary>
        public int second
        {
            // Whole seconds from int.Parse, so fractional text such as 1.5 throws FormatException.
            get;
            private set;
        }

        /// <summary>
        /// 奖品展示
        /// </summary>
        public List<int> showaward
        {
            get;
            private set;
        }

        /// <summary>
        /// 场景对应
        /// </summary>
        public int scene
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

            // Cells 0 and 2 are skipped; Id is cell 1 and matchType through scene take cells 3 to
            // 16, so a row needs at least 17 cells. A missing or non-numeric cell throws out of
            // the method rather than returning false.
            int index = 0;
            index++;
            m_Id = int.Parse(splitData[index++]);
            index++;
            matchType = int.Parse(splitData[index++]);
            name = splitData[index++];
            weaponval = int.Parse(splitData[index++]);
            weapon_type = int.Parse(splitData[index++]);
            min_weapon = int.Parse(splitData[index++]);
            max_weapon = int.Parse(splitData[index++]);
            entry_fee = int.Parse(splitData[index++]);
            fee_add = int.Parse(splitData[index++]);
            fee_max = int.Parse(splitData[index++]);
            score_add = int.Parse(splitData[index++]);
            score_max = int.Parse(splitData[index++]);
            second = int.Parse(splitData[index++]);
            // showaward is the only list cell, parsed by DataTableExtension.ParseListInt.
            showaward = DataTableExtension.ParseListInt(splitData[index++]);
            // scene is the last cell read, cell 16.
            scene = int.Parse(splitData[index++]);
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
