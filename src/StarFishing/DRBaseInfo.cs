/*
 * Holds one row of general game settings read from a text data table: account, password and
 * nickname length limits, VIP thresholds, display times, network thresholds and similar numbers.
 * The framework passes the string overload of ParseDataRow a segment of the table text. That
 * method cuts this row out, splits and trims its columns, and fills Id and the properties in a
 * fixed column order. The properties have private setters, so they change only when a row is
 * parsed again. The Stream overload is not supported and reports failure.
 */
using System;
using System.IO;
using GameFramework;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DRBaseInfo : DataRowBase
    {
        /// <summary>
        /// Backing value for Id; it stays 0 until a string row has been parsed.
        /// </summary>
        private int m_Id = 0;
        public DRBaseInfo(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public int AccountMaxLength { get; private set; }
        public int AccountMinLength{ get; private set; }
        public int PwdMaxLength{ get; private set; }
        public int PwdMinLength{ get; private set; }
        public int NickNameMinLength{ get; private set; }
        public int NickNameMaxLength{ get; private set; }
        public int AuthCodeLength{ get; private set; }
        public int LotteryNeedCount{ get; private set; }
        public int BankMinMoney{ get; private set; }
        public int OtherShowTorpedoTime{ get; private set; }
        public int DoubleCoinNeedVip{ get; private set; }
        public int DoubleExploadeNeedVip{ get; private set; }
        public int ShowBingoTime{ get; private set; }
        public int ShowFishTideTime{ get; private set; }
        public float LocalBombHitDis{ get; private set; }
        public int ScreenBulletCount{ get; private set; }
        public int SpecialWeaponFireInterval{ get; private set; }
        public float UnsteadyNetwork{ get; private set; }
        public float UnsteadyNetworkEx{ get; private set; }
        public int AlmsCount{ get; private set; }
        public int BlackHoleStart{ get; private set; }
        public int BlackHoleEnd{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            // Only the Length characters starting at Offset belong to this row, because the rest
            // of Source holds other rows, so the row is cut out before it is split into columns.
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                // Trimming the DataTrimSeparators characters from both ends of each column means
                // the parses below see only the bare value text.
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Column 0 is skipped. Id comes from column 1 and the 22 settings from columns 2 to 23
			// in exactly this order, so a row needs at least 24 columns, and reordering the
			// table's columns means reordering these lines.
			index++;
            // A column that is not a valid number throws FormatException, and a row that is too
            // short throws IndexOutOfRangeException. In either case, properties assigned before
            // the failing column keep their new values.
            m_Id = int.Parse(columnTextArray[index++]);
            AccountMaxLength = int.Parse(columnTextArray[index++]);
            AccountMinLength = int.Parse(columnTextArray[index++]);
            PwdMaxLength = int.Parse(columnTextArray[index++]);
            PwdMinLength = int.Parse(columnTextArray[index++]);
            NickNameMinLength = int.Parse(columnTextArray[index++]);
            NickNameMaxLength = int.Parse(columnTextArray[index++]);
            AuthCodeLength = int.Parse(columnTextArray[index++]);
            LotteryNeedCount = int.Parse(columnTextArray[index++]);
            BankMinMoney = int.Parse(columnTextArray[index++]);
            OtherShowTorpedoTime = int.Parse(columnTextArray[index++]);
            DoubleCoinNeedVip = int.Parse(columnTextArray[index++]);
            DoubleExploadeNeedVip = int.Parse(columnTextArray[index++]);
            ShowBingoTime = int.Parse(columnTextArray[index++]);
            ShowFishTideTime = int.Parse(columnTextArray[index++]);
            LocalBombHitDis = float.Parse(columnTextArray[index++]);
            ScreenBulletCount = int.Parse(columnTextArray[index++]);
            SpecialWeaponFireInterval = int.Parse(columnTextArray[index++]);
            UnsteadyNetwork = float.Parse(columnTextArray[index++]);
            UnsteadyNetworkEx = float.Parse(columnTextArray[index++]);
            AlmsCount = int.Parse(columnTextArray[index++]);
            BlackHoleStart = int.Parse(columnTextArray[index++]);
            BlackHoleEnd = int.Parse(columnTextArray[index++]);
			index++;
			GeneratePropertyArray();
            return true;
        }

        public override bool ParseDataRow(GameFrameworkSegment<Stream> dataRowSegment)
        {
            // Binary rows are not read by this class; the warning is logged and false tells the
            // caller the row was not parsed.
            Log.Warning("Not implemented ParseDataRow(GameFrameworkSegment<Stream>)");
            return false;
        }

        private void GeneratePropertyArray()
        {
            
        }
    }
}
