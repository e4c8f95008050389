/*
 * Holds one row of an exchange table: an item name, an icon, a description, a flag for whether it
 * is an entity item, two prices, and a list of floats for EntityColor. ParseDataRow extracts and
 * trims the row's columns and assigns them in order. The Stream overload only warns and returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameFramework;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DRExchange : DataRowBase
    {
        private int m_Id = 0;
        public DRExchange(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public string ExchangeItemName{ get; private set; }
        public string ExchangeItemIcon{ get; private set; }
        public bool IsEntityItem{ get; private set; }
        public int Price{ get; private set; }
        public string Des{ get; private set; }
        public int EntityPrice{ get; private set; }
        public List<float> EntityColor{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Columns 0 and 2 are skipped. Id is column 1, and ExchangeItemName through
			// EntityColor are columns 3 to 9, so a row needs at least ten columns.
			index++;
            m_Id = int.Parse(columnTextArray[index++]);
			index++;
            ExchangeItemName = columnTextArray[index++];
            ExchangeItemIcon = columnTextArray[index++];
            // This column must read true or false, ignoring case, or bool.Parse throws
            // FormatException; in that case the name and icon above are already assigned.
            IsEntityItem = bool.Parse(columnTextArray[index++]);
            Price = int.Parse(columnTextArray[index++]);
            Des = columnTextArray[index++];
            EntityPrice = int.Parse(columnTextArray[index++]);
            EntityColor = columnTextArray[index++].ParseListFloat();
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
