using System;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.FlexReport;
using System.Data;

namespace Prisarix.ReportExport
{
	/// <summary>
	/// Implements a sample IC1FlexReportRecordset that provides some schema with records
	/// created on request.
	/// </summary>
	public class SampleDataSource : IC1FlexReportRecordset
	{
		/// <summary>
		/// Row index of the current record; equal to the row count means past the end.
		/// </summary>
		int _position;
		DataTable _data;
		Dictionary<string, Type> _fields;

		public SampleDataSource()
		{
			// produce schema 
			_fields = new Dictionary<string, Type>
			{
				{ "ID", typeof(int) },
				{ "順番", typeof(string) },
				{ "Name", typeof(string) },
				{ "RegDate", typeof(DateTime) }
			};

			// create table to store data
			_data = new DataTable();

			// define fields
			foreach (string name in _fields.Keys) {
				// Column order follows the dictionary keys, which GetFieldNames and GetFieldTypes
				// also use, so field indexes line up.
				_data.Columns.Add(new DataColumn(name, _fields[name]));
			}
		}

		public int Count
		{
			get
			{
				return _data.Rows.Count;
			}
		}

		// IC1FlexReportRecordset impl
		public bool BOF()
		{
			return _position <= 0;
		}

		public bool EOF()
		{
			return _position >= _data.Rows.Count;
		}

		public int GetBookmark()
		{
			return _position;
		}

		public string[] GetFieldNames()
		{
			return _fields.Keys.ToArray();
		}

		public Type[] GetFieldTypes()
		{
			return _fields.Values.ToArray();
		}

		public object GetFieldValue(int fieldIndex)
		{
			// Only valid while not BOF/EOF-past-end; MovePrevious can drive the position below
			// zero.
			return _data.Rows[_position][fieldIndex];
		}

		public void MoveFirst()
		{
			_position = 0;
		}

		public void MoveLast()
		{
			// Moves onto the last row.
			_position = _data.Rows.Count - 1;
		}

		public void MoveNext()
		{
			_position++;
		}

		public void MovePrevious()
		{
			_position--;
		}

		public void SetBookmark(int bkmk)
		{
			_position = bkmk;
		}

		/// <summary>
		/// Rebuilds rows 1..count; zero or negative gives an empty table.
		/// </summary>
		internal void Update(int count)
		{
			// reset rows
			_data.Rows.Clear();

			// update to the new count
			for (int i = 1; i <= count; i++) {
				var row = _data.NewRow();
				row.SetField(0, i);
				// The int is stored in the string column 順番, so it holds "1", "2" and so on.
				row.SetField(1, i);
				row.SetField(2, "Item " + i.ToString());
				row.SetField(3, DateTime.Now.AddDays(i));
				_data.Rows.Add(row);
			}
		}
	}
}
