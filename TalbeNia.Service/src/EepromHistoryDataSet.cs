using System;
using System.Data;

namespace TalbeNia.Service
{
    /// <summary>Tables of the outdoor unit's stored error history, as ErrorHistoryBackup extracts them.</summary>
    public class EepromHistoryDataSet : DataSet
    {
        /// <summary>One row a record: the 5 common fields and the 52 fields of one outdoor block.</summary>
        public class EepromOutdoorDataTable : DataTable
        {
            public EepromOutdoorDataTable() : base("EepromOutdoor")
            {
                for (int i = 0; i < 57; i++)
                    Columns.Add("Column" + i, typeof(string));
            }
        }

        /// <summary>One row a record of one indoor unit: time, three temperatures and its EEV.</summary>
        public class EepromIndoorDataTable : DataTable
        {
            public EepromIndoorDataTable() : base("EepromIndoor")
            {
                foreach (string name in new[] { "Time", "Temp1", "Temp2", "Temp3", "Eev" })
                    Columns.Add(name, typeof(int));
            }

            public DataRow AddEepromIndoorRow(int time, int temp1, int temp2, int temp3, int eev)
            {
                return Rows.Add(time, temp1, temp2, temp3, eev);
            }
        }
    }
}
