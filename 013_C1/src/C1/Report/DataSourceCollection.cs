using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Report.ScriptEngine;

namespace C1.Report
{
    /// <summary>
    /// Represents the collection of <see cref="DataSource"/>s.
    /// </summary>
    public class DataSourceCollection : ReportObjectNamedList<DataSource>
    {
        private FlexReport _parentReport;

        internal DataSourceCollection(FlexReport report)
        {
            // The collection keeps the report so that AddItem can give each added source this same
            // parent.
            _parentReport = report;
        }

        /// <summary>
        /// Every source is detached before the list is emptied, so no source still points at this
        /// report once it has left the collection.
        /// </summary>
        internal override void ClearItems()
        {
            foreach (var dataSource in ItemList)
            {
                dataSource.ParentReport = null;
            }
            ItemList.Clear();
        }

        /// <summary>
        /// Setting ParentReport here is what the ownership check in AddAndNotify looks at, so a
        /// source added once cannot be added again until it is removed.
        /// </summary>
        internal override void AddItem(DataSource item)
        {
            item.ParentReport = _parentReport;
            ItemList.Add(item);
        }

        internal override void RemoveItemAt(int index)
        {
            // Unlike ClearItems, this only writes ParentReport when it is already set.
            if (ItemList[index].ParentReport != null)
                ItemList[index].ParentReport = null;
            ItemList.RemoveAt(index);
        }

        /// <summary>
        /// A source may belong to one report at a time; adding one whose ParentReport is set throws
        /// instead of taking it over from its current owner.
        /// </summary>
        internal override void AddAndNotify(DataSource item)
        {
            if (item.ParentReport != null)
            {
                throw new Exception(C1.Document.Strings.ItemAlreadyHasOwner);
            }
            base.AddAndNotify(item);
        }

        internal override void MoveItem(int sourceIndex, int destIndex)
        {
            RelocateItem(sourceIndex, destIndex);
        }

        /// <summary>
        /// Adds an element with the provided value to the end of the collection.
        /// </summary>
        /// <param name="dataSource">
        /// The element to be added to the end of the collection. The value can be null for reference type elements.
        /// </param>
        public void Add(DataSource dataSource)
        {
            // A null argument fails in AddAndNotify when it reads ParentReport, before anything is
            // added.
            AddAndNotify(dataSource);
        }

        /// <summary>
        /// Removes the object at the specified index of the collection. 
        /// </summary>
        /// <param name="index">The index of the object to be removed.</param>
        public void RemoveAt(int index)
        {
            RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Gets the report that contains the collection.
        /// </summary>
        public override FlexReport Report
        {
            get
            {
                return _parentReport;
            }
        }
    }

    /// <summary>
    /// Output data source information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataSourceInfo
    {
        /// <summary>
        /// Set only through Reset, so it holds the exception given to the most recent Reset.
        /// </summary>
        private Exception _exception;
        internal DataSourceInfo()
        {
        }

        /// <summary>
        /// Empties all three field lists in place, so a caller holding one of the lists sees it
        /// become empty; the exception given, or null, becomes Error.
        /// </summary>
        internal void Reset(Exception exception = null)
        {
            _Fields.Clear();
            _TextFields.Clear();
            _ImageFields.Clear();
            _exception = exception;
        }

        List<FieldInfo> _Fields = new List<FieldInfo>();
        List<FieldInfo> _TextFields = new List<FieldInfo>();
        List<FieldInfo> _ImageFields = new List<FieldInfo>();

        /// <summary>
        /// Fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<FieldInfo> Fields
        {
            get
            {
                return _Fields;
            }
        }

        /// <summary>
        /// Text fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<FieldInfo> TextFields
        {
            get
            {
                return _TextFields;
            }
        }

        /// <summary>
        /// Image fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<FieldInfo> ImageFields
        {
            get
            {
                return _ImageFields;
            }
        }

        /// <summary>
        /// Error
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Exception Error
        {
            get
            {
                return _exception;
            }
        }
    }
}
