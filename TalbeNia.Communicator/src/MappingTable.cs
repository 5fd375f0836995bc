/*
 * Builds named string lookup tables from XML nodes. Each node's Name attribute keys one table, and
 * its text content is parsed into key/value pairs. Callers look pairs up by table name and key.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Diagnostics;

namespace TalbeNia.Communicator
{
	class MappingTable
	{
		private Dictionary<string, Dictionary <string, string>> _tableSet;

		private MappingTable() { }

		public MappingTable(XPathNodeIterator mapTables)
		{
			_tableSet = new Dictionary<string,Dictionary<string,string>>();

			foreach (XPathNavigator mapTable in mapTables)
			{
				Debug.Assert(mapTable.Name == "MappingTable");
				_tableSet.Add(
					mapTable.GetAttribute("Name", ""), GenerateMapData(mapTable.Value)
					);
			}
		}

		/// <summary>
		/// Returns null both when the table name is unknown and when the key is absent from that
		/// table.
		/// </summary>
		public string GetValue(string tableName, string key)
		{
			Dictionary<string, string> table;

			if (_tableSet.TryGetValue(tableName, out table) == false)
			{
				return null;
			}

			string value;

			if (table.TryGetValue(key, out value) == false)
			{
				return null;
			}

			return value;
		}

		/// <summary>
		/// Scans the text for (key,value) groups and ignores characters outside the parentheses;
		/// for example "(A,1) (B,2)" yields A→"1" and B→"2". Spaces inside the parentheses are
		/// kept, and a repeated key makes Add throw.
		/// </summary>
		private Dictionary<string, string> GenerateMapData(string data)
		{
            Dictionary<string, string> retVal = new Dictionary<string, string>();

			string key = "";
			string val = "";
			bool hasStarted = false;
			bool hasMiddle = false;

			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == '(')
				{
					Debug.Assert(hasStarted == false && hasMiddle == false);
					hasStarted = true;
				}
				else if (hasStarted && data[i] == ',')
				{
					Debug.Assert(hasMiddle == false);
					hasStarted = false;
					hasMiddle = true;
				}
				else if (hasStarted)
				{
					Debug.Assert(hasMiddle == false);
					key += data[i];
				}
				else if (hasMiddle && data[i] == ')')
				{
					Debug.Assert(hasStarted == false);
					hasMiddle = false;
                    retVal.Add(key, val);
                    key = string.Empty;
					val = string.Empty;
				}
				else if(hasMiddle)
				{
					Debug.Assert(hasStarted == false);
					val += data[i];
				}
			}

			return retVal;
		}
	}
}
