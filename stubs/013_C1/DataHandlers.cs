// Stand-in for the data handlers of the suite's report engine (C1.Report: the readers of a data
// source's records), written from the data source that makes them (DataSource.Open) and the
// engine that moves through them. They do the real work: records of a DataTable (filtered),
// a DataView, a list of objects, or an IC1FlexReportRecordset such as the application's own
// InfoDataSource, with their fields' names, types and current values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace C1.Report
{
    /// <summary>
    /// A recordset that can apply a filter expression itself.
    /// </summary>
    public interface IC1FlexReportRecordsetFilter
    {
        bool ApplyFilter(string filter);
    }

    /// <summary>
    /// A field read through a function of the current record.
    /// </summary>
    internal class DelegateDataField : DataField
    {
        readonly string _name;
        readonly Type _type;
        readonly Func<object> _value;

        public DelegateDataField(string name, Type type, Func<object> value)
        {
            _name = name;
            _type = type;
            _value = value;
        }

        public override string Name => _name;
        public override bool Calculated => false;
        public override Type Type => _type;
        public override object Value => _value();
    }

    /// <summary>
    /// Records held as a list, read by position.
    /// </summary>
    internal abstract class PositionDataHandler : DataHandler
    {
        protected int _position;

        public override bool BOF() => _position < 0 || Count == 0;
        public override bool EOF() => _position >= Count;
        public override int GetBookmark() => _position;
        public override void SetBookmark(int bookmark) => _position = bookmark;
        public override void MoveFirst() => _position = 0;
        public override void MoveLast() => _position = Count - 1;
        public override void MoveNext() => _position++;
        public override void MovePrevious() => _position--;

        protected bool HasRecord => _position >= 0 && _position < Count;
    }

    /// <summary>
    /// The rows of a DataTable, with the data source's filter applied.
    /// </summary>
    internal class DataTableDataHandler : PositionDataHandler
    {
        readonly DataView _view;

        public DataTableDataHandler(DataSource owner, DataTable table, string externalFilter)
        {
            _view = new DataView(table);
            var filters = new List<string>();
            if (!string.IsNullOrEmpty(owner?.Filter))
                filters.Add("(" + owner.Filter + ")");
            if (!string.IsNullOrEmpty(externalFilter))
                filters.Add("(" + externalFilter + ")");
            if (filters.Count > 0)
                _view.RowFilter = string.Join(" AND ", filters);
            var fields = new List<DataField>();
            foreach (DataColumn c in table.Columns)
            {
                var column = c;
                fields.Add(new DelegateDataField(c.ColumnName, c.DataType, () => HasRecord ? _view[_position].Row[column] : null));
            }
            Fields = new DataFieldCollection(fields);
        }

        public override int Count => _view.Count;
    }

    /// <summary>
    /// The rows of a DataView, as the view gives them.
    /// </summary>
    internal class DataViewDataHandler : PositionDataHandler
    {
        readonly DataView _view;

        public DataViewDataHandler(DataSource owner, DataView view)
        {
            _view = view;
            var fields = new List<DataField>();
            foreach (DataColumn c in view.Table.Columns)
            {
                var column = c;
                fields.Add(new DelegateDataField(c.ColumnName, c.DataType, () => HasRecord ? _view[_position].Row[column] : null));
            }
            Fields = new DataFieldCollection(fields);
        }

        public override int Count => _view.Count;
    }

    /// <summary>
    /// The items of a list; the fields are the public properties of its item type.
    /// </summary>
    internal class ICollectionDataHandler : PositionDataHandler
    {
        readonly IList _list;

        public ICollectionDataHandler(DataSource owner, IList list)
        {
            _list = list;
            var fields = new List<DataField>();
            foreach (PropertyDescriptor p in ItemProperties(list))
            {
                var prop = p;
                fields.Add(new DelegateDataField(p.Name, p.PropertyType, () => HasRecord ? prop.GetValue(_list[_position]) : null));
            }
            Fields = new DataFieldCollection(fields);
        }

        public override int Count => _list.Count;

        static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList typed)
                return typed.GetItemProperties(null);
            return list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
        }

        /// <summary>
        /// A DataTable of the list's items, one column for each public property; null when the
        /// items have no properties.
        /// </summary>
        public static DataTable ConvertList2DataTable(IList list)
        {
            var props = ItemProperties(list);
            if (props.Count == 0)
                return null;
            var table = new DataTable();
            foreach (PropertyDescriptor p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (var item in list)
            {
                var row = table.NewRow();
                foreach (PropertyDescriptor p in props)
                    row[p.Name] = p.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }

    /// <summary>
    /// The records of an IC1FlexReportRecordset, moved through with the recordset's own cursor.
    /// </summary>
    internal class FlexReportRecordSetDataHandler : DataHandler
    {
        readonly IC1FlexReportRecordset _recordset;
        int _count = -1;

        public FlexReportRecordSetDataHandler(DataSource owner, IC1FlexReportRecordset recordset)
        {
            _recordset = recordset;
            var names = recordset.GetFieldNames();
            var types = recordset.GetFieldTypes();
            var fields = new List<DataField>();
            for (int i = 0; i < names.Length; i++)
            {
                int index = i;
                fields.Add(new DelegateDataField(names[i], types[i], () => _recordset.EOF() || _recordset.BOF() && _recordset.GetBookmark() < 0 ? null : _recordset.GetFieldValue(index)));
            }
            Fields = new DataFieldCollection(fields);
        }

        public override bool BOF() => _recordset.BOF();
        public override bool EOF() => _recordset.EOF();
        public override int GetBookmark() => _recordset.GetBookmark();
        public override void SetBookmark(int bookmark) => _recordset.SetBookmark(bookmark);
        public override void MoveFirst() => _recordset.MoveFirst();
        public override void MoveLast() => _recordset.MoveLast();
        public override void MoveNext() => _recordset.MoveNext();
        public override void MovePrevious() => _recordset.MovePrevious();

        /// <summary>
        /// The number of records, counted once by moving through them.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_count < 0)
                {
                    int bookmark = _recordset.GetBookmark();
                    int n = 0;
                    for (_recordset.MoveFirst(); !_recordset.EOF(); _recordset.MoveNext())
                        n++;
                    _recordset.SetBookmark(bookmark);
                    _count = n;
                }
                return _count;
            }
        }
    }
}
