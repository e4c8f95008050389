/*
 * Holds one row of a bingo table: two integer type values, two display flags, a wait time, an icon
 * name and position, an integer list, and the BingoName and BossSpineName strings, all keyed by
 * Id. ParseDataRow cuts the row out of the table text, splits and trims it, then fills the
 * properties column by column. The Stream overload only logs a warning and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DRBingo : DataRowBase
    {
        private int m_Id = 0;
        public DRBingo(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public int FishType { get; private set; }
        public int Type { get; private set; }
        public bool IsShowBombCoin{ get; private set; }
        public float WaitTimeShow{ get; private set; }
        public bool IsShowOwn{ get; private set; }
        public string BingoIcon{ get; private set; }
        public Vector3 BingoIconPos{ get; private set; }
        public List<int> WordBingoList{ get; private set; }
        public string BingoName{ get; private set; }
        public string BossSpineName{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Columns 0 and 2 are skipped. Id is column 1, and the rest run from FishType in
			// column 3 to BossSpineName in column 12, so a row needs at least 13 columns.
			index++;
            m_Id = int.Parse(columnTextArray[index++]);
			index++;
            FishType = int.Parse(columnTextArray[index++]);
            Type = int.Parse(columnTextArray[index++]);
            // bool.Parse accepts only true or false in any letter case; any other text, including
            // an empty column, throws FormatException and stops the parse partway.
            IsShowBombCoin = bool.Parse(columnTextArray[index++]);
            WaitTimeShow = float.Parse(columnTextArray[index++]);
            IsShowOwn = bool.Parse(columnTextArray[index++]);
            BingoIcon = columnTextArray[index++];
            BingoIconPos = columnTextArray[index++].ParseVector3();
            WordBingoList = columnTextArray[index++].ParseListInt();
            BingoName = columnTextArray[index++];
            BossSpineName = columnTextArray[index++];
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
