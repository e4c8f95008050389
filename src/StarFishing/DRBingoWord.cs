/*
 * Holds one row of a table that pairs an Id with a word icon name. ParseDataRow fills both from
 * the row text, and the Stream overload only logs a warning and returns false.
 */
using System;
using System.IO;
using GameFramework;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DRBingoWord : DataRowBase
    {
        private int m_Id = 0;
        public DRBingoWord(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public string WordIcon{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Columns 0 and 2 are skipped: Id is read from column 1 and WordIcon from column 3. A
			// row therefore needs at least four columns, and any further columns are ignored.
			index++;
            m_Id = int.Parse(columnTextArray[index++]);
			index++;
            WordIcon = columnTextArray[index++];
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
