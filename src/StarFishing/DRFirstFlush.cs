/*
 * Holds one row of a table keyed by Id with a name, a price, a maximum buy count, two skin values,
 * gold, pearl and diamond counts, an integer list and a display price. ParseDataRow reads these
 * values from the trimmed columns of the row text in order. The Stream overload logs a warning and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameFramework;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DRFirstFlush : DataRowBase
    {
        private int m_Id = 0;
        public DRFirstFlush(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public string Name{ get; private set; }
        public int Pirce{ get; private set; }
        public int MaxBuyCount{ get; private set; }
        public int SkinId{ get; private set; }
        public int Skin{ get; private set; }
        public int GoldCount{ get; private set; }
        public int PearlCount{ get; private set; }
        public int DiamondCount{ get; private set; }
        public List<int> item{ get; private set; }
        public int showprice{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Unlike the tables that also skip column 2, only column 0 is skipped here. Id is
			// column 1, Name follows directly in column 2, and the fields run through showprice in
			// column 11, so a row needs at least twelve columns.
			index++;
            m_Id = int.Parse(columnTextArray[index++]);
            Name = columnTextArray[index++];
            // Pirce and showprice come from separate columns, 3 and 11, and are parsed
            // independently, so a row can give them different values.
            Pirce = int.Parse(columnTextArray[index++]);
            MaxBuyCount = int.Parse(columnTextArray[index++]);
            SkinId = int.Parse(columnTextArray[index++]);
            Skin = int.Parse(columnTextArray[index++]);
            GoldCount = int.Parse(columnTextArray[index++]);
            PearlCount = int.Parse(columnTextArray[index++]);
            DiamondCount = int.Parse(columnTextArray[index++]);
            item = columnTextArray[index++].ParseListInt();
            showprice = int.Parse(columnTextArray[index++]);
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
