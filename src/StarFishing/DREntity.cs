/*
 * Holds one row of an entity table: an alias, an asset name and a Vector3 scale, keyed by Id.
 * ParseDataRow cuts the row out of the table text, trims each column and assigns the fields in
 * column order; the Stream overload is not supported.
 */
using System;
using System.IO;
using GameFramework;
using UnityEngine;
using UnityGameFramework.Runtime;

namespace StarFishing
{
    public class DREntity : DataRowBase
    {
        private int m_Id = 0;
        public DREntity(){}

        public override int Id
        {
            get
            {
                return m_Id;
            }
        }

        public string EntityAlias{ get; private set; }
        public string AssetName{ get; private set; }
        public Vector3 EntityScale{ get; private set; }

        public override bool ParseDataRow(GameFrameworkSegment<string> dataRowSegment)
        {
            string[] columnTextArray = dataRowSegment.Source.Substring(dataRowSegment.Offset, dataRowSegment.Length).Split(DataTableExtension.DataSplitSeparators);
            for (int i = 0; i < columnTextArray.Length; i++)
            {
                columnTextArray[i] = columnTextArray[i].Trim(DataTableExtension.DataTrimSeparators);
            }
            int index = 0;
			// Columns 0 and 2 are skipped, giving Id from column 1, EntityAlias from 3, AssetName
			// from 4 and EntityScale from 5. A row shorter than six columns throws
			// IndexOutOfRangeException.
			index++;
            m_Id = int.Parse(columnTextArray[index++]);
			index++;
            EntityAlias = columnTextArray[index++];
            AssetName = columnTextArray[index++];
            EntityScale = columnTextArray[index++].ParseVector3();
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
