using C1.Report.Legacy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using C1.Document;
using C1.Document.Serialization;

namespace C1.Report
{
	/// <summary>
	/// Represents the data source for the report.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DefaultProperty("RecordSource")]
	public class DataSource : StrongNamedReportObject
	{
		#region constants

		public const IsolationLevel c_DefIsolationLevel = IsolationLevel.ReadCommitted;
		const DataProvider c_DefProviderType = DataProvider.Auto;
		const int c_DefCommandTimeOut = -1;
		const RecordSourceType c_DefRecordSourceType = RecordSourceType.Auto;
		const FilterExpressionSyntax c_DefFilterSyntax = FilterExpressionSyntax.DataView;
		const int c_DefMaxRecords = 0;
		const bool c_DefEncloseParameterValues = true;
		const ParameterPassingMode c_DefParameterPassingMode = ParameterPassingMode.Default;

		#endregion


		#region fields

		private FlexReport _report;
		private DataProvider _dataProvider;
		private string _connectionString;
		private ParameterPassingMode _parameterPassingMode;
		private string _recordSource;
		private RecordSourceType _recordSourceType;
		private string _filter;
		private FilterExpressionSyntax _filterSyntax;
		private int _maxRecords;
		private SortDefinitionCollection _sortDefinitionCollection;
		private CalculatedFieldCollection _calculatedFieldCollection;
		private object _recordset;
		private int _commandTimeOut = -1;
		private string _factoryName;
		private IsolationLevel _isolationLevel = IsolationLevel.ReadCommitted;
		private bool _encloseParameterValues = true;
		// linking to the data source
		private DataLinkBase _dataLinkBase;
		// static information about the recordset:
		private DataSourceInfo _dataSourceInfo;
		// dynamic, for the current instance of the data source:
		private DataHandler _dataHandler;

		// hack cache:
		DataTable m_cachedDataTable;
		static readonly StringParser.Params m_parseParams = new StringParser.Params
		{
			IdentOpenBracket = '[',
			IdentCloseBracket = ']',
			IgnoreCase = true,
			QuotesChar = null,
		};

		#endregion


		#region ctor

		/// <summary>
		/// Creates a new instance of the <see cref="DataSource"/> class.
		/// </summary>
		/// <remarks>
		/// You would not typically use this constructor in your code.
		/// <see cref="FlexReport"/> will create instances of the <see cref="DataSource"/>
		/// class as needed when persisting and restoring its state.
		/// </remarks>
		public DataSource() : base()
		{
			_sortDefinitionCollection = new SortDefinitionCollection(this);
			_calculatedFieldCollection = new CalculatedFieldCollection(this);
		}

		#endregion


		#region propsTable

		static readonly DataSourcePropsTable propsTable = new DataSourcePropsTable();

		protected override IC1PropsTable GetPropsTable() { return propsTable; }

		#endregion


		#region RecordSource loading

		/// <summary>
		/// Columns are taken from the recordset's name and type arrays, which must be the same
		/// length. MoveFirst restarts the recordset, so its current position is lost.
		/// </summary>
		private DataTable ConvertRecordsetToDataTable(IC1FlexReportRecordset recordset)
		{
			DataTable dt = new DataTable();
			// BeginLoadData turns off notifications and constraint checks while rows are added;
			// EndLoadData checks the constraints again and may throw.
			dt.BeginLoadData();

			Type[] fieldTypes = recordset.GetFieldTypes();
			string[] fieldNames = recordset.GetFieldNames();
			for (int i = 0; i < fieldTypes.Length; i++)
			{
				dt.Columns.Add(fieldNames[i], fieldTypes[i]);
			}
			int columnCount = fieldTypes.Length;
			// One buffer is reused for every row; Rows.Add(object[]) copies the values, so reusing
			// it is allowed.
			object[] row = new object[columnCount];
			recordset.MoveFirst();
			while (recordset.EOF() == false)
			{
				for (int i = 0; i < columnCount; i++)
				{
					row[i] = recordset.GetFieldValue(i);
				}
				dt.Rows.Add(row);
				recordset.MoveNext();
			}

			dt.EndLoadData();
			return dt;
		}

		private DataTable ConvertDataViewToDataTable(DataView source)
		{
			return source.ToTable();
		}

		private DataTable ConvertDataTable(DataTable source)
		{
			return source.Copy();
		}

		#endregion


		#region Sort definitions

		internal void PrepareSortDefinitions()
		{
			foreach (SortDefinition sortDefinition in SortDefinitions)
			{
				sortDefinition.ResetScripts();
			}
		}

		internal void FinishSortDefinitions()
		{
			foreach (SortDefinition sortDefinition in SortDefinitions)
			{
				sortDefinition.ReleaseScripts();
			}
		}

		#endregion


		internal void ClearCachedTable()
		{
			m_cachedDataTable = null;
		}

		/// <summary>
		/// Create IDataHandler implementation for given data object.
		/// </summary>
		/// <param name="list">List which implements IList interface.</param>
		/// <param name="externalFilterExpression">External filter expression.</param>
		private void CreateFromIList(IList list, string externalFilterExpression)
		{
			// Same test as in Open: only a plain pass-through may wrap the list; anything that
			// needs sorting, filtering, calculated fields or a row limit needs a DataTable.
			if (SortDefinitions.Count <= 0 && string.IsNullOrEmpty(externalFilterExpression) &&
				string.IsNullOrEmpty(Filter) && CalculatedFields.Count <= 0 && MaxRecords <= 0)
			{
				// Use fast - wrapped IList implementation to avoid creating of empty datatable.
				_dataHandler = new ICollectionDataHandler(this, list);
				return;
			}

			// Convert given IList in new data table.
			DataTable dataTable = ICollectionDataHandler.ConvertList2DataTable(list);
			// A list that cannot be turned into a table gives an empty handler instead of an
			// error.
			if (dataTable == null)
			{
				_dataHandler = EmptyDataHandler.Instance;
				return;
			}
			// Construct data handler based on data table.
			_dataHandler = new DataTableDataHandler(this, dataTable, externalFilterExpression);
		}

		/// <summary>
		/// Opens the data source.
		/// </summary>
		/// <param name="externalFilterExpression">Optional external filter expression.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Open(string externalFilterExpression)
		{
			// obtain the recordset object:
			object recordset = _recordset;
			// An assigned Recordset always wins over the data link and the render cache; only data
			// fetched through the link is cached.
			bool readRecordset = (recordset == null);
			if (readRecordset)
			{
				// Outside report rendering nothing is cached and every Open fetches again. During
				// rendering the first fetched DataTable is reused until a setter calls
				// ClearCachedTable; other result types are not cached, since the "as" cast stores
				// null for them.
				if (ParentReport.RenderTracker == null)
				{
					recordset = DataLink?.GetDataObject(new DataLinkParams(this));
				}
				else if (m_cachedDataTable != null)
				{
					recordset = m_cachedDataTable;
				}
				else
				{
					recordset = DataLink?.GetDataObject(new DataLinkParams(this));
					m_cachedDataTable = recordset as DataTable;
				}
			}

			if (recordset == null)
			{
				_dataHandler = EmptyDataHandler.Instance;
			}
			else if (recordset is DataTable && readRecordset)
			{
				_dataHandler = new DataTableDataHandler(this, (DataTable)recordset, externalFilterExpression);
			}
			else if (recordset is IC1FlexReportRecordset)
			{
				// With no sorting, filtering, calculated fields or row limit the recordset is read
				// directly; otherwise it is loaded into a DataTable that can apply them.
				if (SortDefinitions.Count <= 0 && string.IsNullOrEmpty(externalFilterExpression) &&
					string.IsNullOrEmpty(Filter) && CalculatedFields.Count <= 0 && MaxRecords <= 0)
				{
					_dataHandler = new FlexReportRecordSetDataHandler(this, (IC1FlexReportRecordset)recordset);
				}
				else
				{
					IC1FlexReportRecordsetFilter f = recordset as IC1FlexReportRecordsetFilter;
					if (f != null)
					{
						// If the recordset applied the external filter itself, the filter is
						// cleared so the DataTable does not apply it a second time.
						if (f.ApplyFilter(externalFilterExpression))
						{
							externalFilterExpression = string.Empty;
						}
					}
					_dataHandler = new DataTableDataHandler(this, ConvertRecordsetToDataTable((IC1FlexReportRecordset)recordset), externalFilterExpression);
				}
			}
			else if (recordset is DataView)
			{
				if (SortDefinitions.Count <= 0 && string.IsNullOrEmpty(externalFilterExpression) &&
					string.IsNullOrEmpty(Filter) && CalculatedFields.Count <= 0 && MaxRecords <= 0)
				{
					_dataHandler = new DataViewDataHandler(this, (DataView)recordset);
				}
				else
				{
					_dataHandler = new DataTableDataHandler(this, ConvertDataViewToDataTable((DataView)recordset), externalFilterExpression);
				}
			}
			else if (recordset is DataTable)
			{
				if (CalculatedFields.Count <= 0 && FilterSyntax == FilterExpressionSyntax.DataView)
				{
					_dataHandler = new DataTableDataHandler(this, (DataTable)recordset, externalFilterExpression);
				}
				else
				{
					_dataHandler = new DataTableDataHandler(this, ConvertDataTable((DataTable)recordset), externalFilterExpression);
				}
			}
			else if (recordset is IList)
			{
				CreateFromIList((IList)recordset, externalFilterExpression);
			}
			else if (recordset is IListSource)
			{
				IListSource netSourceObject = (IListSource)recordset;
				if (netSourceObject.ContainsListCollection)
				{
					// A list-of-lists source, such as a DataSet, needs RecordSource to name which
					// list to use; the name is matched without case and the first match wins.
					if (string.IsNullOrEmpty(RecordSource))
					{
						throw new DataAccessException(string.Format(Strings.DataSourceIListSourceCannotUsed1, recordset.GetType().FullName));
					}

					ITypedList source = netSourceObject.GetList() as ITypedList;
					if (source == null)
					{
						throw new DataAccessException(string.Format(Strings.DataSourceIListSourceCannotUsed2, recordset.GetType().FullName));
					}

					foreach (PropertyDescriptor pd in source.GetItemProperties(null))
					{
						if (string.Compare(pd.Name, RecordSource, true) == 0)
						{
							// GetValue is called with the container list's item because the
							// properties come from GetItemProperties(null) of the container list;
							// a null or non-IList result goes to CreateFromIList as null.
							IList list = pd.GetValue(((IList)source)[0]) as IList;
							CreateFromIList(list, externalFilterExpression);
							return;
						}
					}

					throw new DataAccessException(string.Format(Strings.DataSourceIListSourceCannotUsed3, recordset.GetType().FullName, RecordSource));
				}
				else
				{
					IList list = netSourceObject.GetList();
					if (list == null)
					{
						_dataHandler = EmptyDataHandler.Instance;
					}
					else
					{
						CreateFromIList(list, externalFilterExpression);
					}
				}
			}
			else
			{
				throw new DataAccessException(string.Format(Strings.DataSourceObjectCannotUsed, recordset.ToString()));
			}
		}

		/// <summary>
		/// Closes the data source.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Close()
		{
			if (_dataHandler != null)
			{
				_dataHandler.Dispose();
				_dataHandler = null;
			}
		}

		#region implementation

		/// <summary>
		/// Gets the root data source collection.
		/// </summary>
		internal override INamedIndex NameIndex
		{
			get
			{
				return _report != null ? _report.DataSources : null;
			}
		}

		/// <summary>
		/// Gets the <see cref="DataHandler"/> for the data source.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DataHandler DataHandler
		{
			get
			{
				return _dataHandler;
			}
		}

		internal bool IsHandlerEmpty
		{
			get
			{
				// A handler with no rows counts as empty, the same as having no handler.
				return _dataHandler == null || !(_dataHandler.Count > 0);
			}
		}

		/// <summary>
		/// Sets the recordset.
		/// </summary>
		/// <param name="value">Recordset to set.</param>
		/// <remarks>
		/// Recordset could be <see cref="IC1FlexReportRecordset"/>, <see cref="DataView"/>,
		/// <see cref="DataTable"/>, object with <see cref="IListSource"/> interface or object
		/// implementing <see cref="IList"/> interface.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetRecordset(object value)
		{
			if (value != null)
			{
				// Only the kinds that Open can handle are accepted; null clears the recordset.
				// Either way the cached schema info is dropped.
				if (value is IC1FlexReportRecordset || value is DataView || value is DataTable || value is IListSource || value is IList)
				{
					_recordset = value;
					ResetDataSourceInfo();
				}
				else
				{
					throw new ArgumentException();
				}
			}
			else
			{
				_recordset = value;
				ResetDataSourceInfo();
			}
		}

		/// <summary>
		/// Determines whether the specified <see cref="ReportParameter"/>
		/// is referenced in the <see cref="RecordSource"/>,
		/// <see cref="Filter"/>, sort definitions or calculated fields
		/// of this <see cref="DataSource"/>.
		/// </summary>
		/// <returns>True if the parameter is referenced, False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsParameterReferenced(ReportParameter rp)
		{
			// Looks for the parameter name as an identifier in the record source, the filter and
			// every sort or calculated expression, and stops at the first hit.
			if (StringParser.ContainsIdent(_recordSource, rp.Name))
				return true;
			if (StringParser.ContainsIdent(_filter, rp.Name))
				return true;
			foreach (SortDefinition sortDefinition in SortDefinitions)
			{
				if (StringParser.ContainsIdent(sortDefinition.Expression, rp.Name))
					return true;
			}
			foreach (CalculatedField calculatedField in CalculatedFields)
			{
				if (StringParser.ContainsIdent(calculatedField.Expression, rp.Name))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Invalidates cached DataSourceInfo.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDataSourceInfo()
		{
			_dataSourceInfo = null;
		}

		/// <summary>
		/// Assigns the properties of a specified <see cref="DataSource"/>
		/// to this <see cref="DataSource"/>.
		/// </summary>
		/// <param name="source">The <see cref="DataSource"/> to assign from.</param>
		public void AssignFrom(DataSource source)
		{
			this.AssignFrom(source, false);
		}

		/// <summary>
		/// Overridden, see <see cref="ReportObject.AssignFrom(ReportObject, bool)"/>.
		/// </summary>
		public override void AssignFrom(ReportObject source, bool assignName)
		{
			base.AssignFrom(source, assignName);

			var ds = source as DataSource;
			if (ds != null)
			{
				_dataProvider = ds._dataProvider;
				_connectionString = ds._connectionString;
				_factoryName = ds._factoryName;
				_recordSource = ds._recordSource;
				_recordSourceType = ds._recordSourceType;
				_filter = ds._filter;
				_filterSyntax = ds._filterSyntax;
				_maxRecords = ds._maxRecords;
				_commandTimeOut = ds._commandTimeOut;
				_isolationLevel = ds._isolationLevel;
				_sortDefinitionCollection.AssignFrom(ds._sortDefinitionCollection);
				_calculatedFieldCollection.AssignFrom(ds._calculatedFieldCollection);
				_encloseParameterValues = ds._encloseParameterValues;
				_parameterPassingMode = ds._parameterPassingMode;

				// reinitialize:
				_dataSourceInfo = null;
				// Dropping the link and info makes both be built again from the copied settings.
				// The assigned recordset and the cached table are not copied.
				_dataLinkBase = null;
			}
		}

		/// <summary>
		/// Gets the string representation of the <see cref="DataSource"/> object.
		/// </summary>
		/// <returns>String representation for the <see cref="DataSource"/> object.</returns>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Fetches the data source descriptor if it was not fetched before.
		/// </summary>
		/// <param name="force">
		/// Specified the data source info should be fetched all over again 
		/// (for instance after changing the stored procedure parameters):
		/// existing DataSourceInfo information will be disregarded and a new
		/// DataSourceInfo will be created.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FetchDataSourceInfo(bool force)
		{
			if (force)
			{
				_dataSourceInfo = null;
			}
			// A present Recordset is described directly; otherwise the link queries the source,
			// which may open a connection. A null link leaves the info null, so it is fetched
			// again next time.
			if (_dataSourceInfo == null)
			{
				if (_recordset == null)
				{
					_dataSourceInfo = DataLink?.GetDataSourceInfo(new DataLinkParams(this));
				}
				else
				{
					_dataSourceInfo = new DataSourceInfo();
					DataLinkBase.GetDataSourceInfo(_recordset, _dataSourceInfo);
				}
			}
		}

		#endregion


		#region public Properties

		/// <summary>
		/// Gets or sets the report associated with this <see cref="DataSource"/> instance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override FlexReport ParentReport
		{
			get { return _report; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { _report = value; }
		}

		/// <summary>
		/// Gets or sets the mode of passing parameters to the data engine.
		/// </summary>
		[DefaultValue(c_DefParameterPassingMode)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.ParameterPassingMode", "The mode of passing parameters to the data engine. In Literal mode parameters are passed as is, so any required quotes must either be part of parameter values themselves, or specified by EncloseParameterValues.")]
		public ParameterPassingMode ParameterPassingMode
		{
			get { return _parameterPassingMode; }
			set
			{
				if (_parameterPassingMode == value)
					return;
				_parameterPassingMode = value;
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies whether parameter values in SQL should be eclosed in appropriate quotes. \
		/// Used only with <see cref="P:ParameterPassingMode"/> <see cref="Literal"/> mode.
		/// </summary>
		[DefaultValue(c_DefEncloseParameterValues)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.EncloseParameterValues", "Indicates whether parameter values in SQL should be eclosed in appropriate quotes. Used only with Literal ParameterPassingMode.")]
		public bool EncloseParameterValues
		{
			get { return _encloseParameterValues; }
			set
			{
				if (_encloseParameterValues == value)
					return;
				_encloseParameterValues = value;
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets the processed information about the data link in the data source.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DataLinkBase DataLink
		{
			get
			{
				if (_dataLinkBase == null)
				{
					// The link is built lazily from the current settings; setters that change
					// which link applies set it to null.
					_dataLinkBase = DataLinkBase.GetDataLink(new DataLinkParams(this));
				}

				return _dataLinkBase;
			}
		}

		/// <summary>
		/// Information about the data source.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DataSourceInfo DataSourceInfo
		{
			get
			{
				// Ensure that data source information fetched.
				FetchDataSourceInfo(false);
				return _dataSourceInfo;
			}
		}

		/// <summary>
		/// Specifies whether the data source information has been fetched.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsDataSourceInfoFetched
		{
			get
			{
				return _dataSourceInfo != null;
			}
		}

		/// <summary>
		/// Gets or sets the mode of accessing the data.
		/// </summary>
		/// <remarks>
		/// Data provider should specify one of OleDbDataProvider, OdbcDataProvider or
		/// C1DataProvider for accessing ADO, ODBC or C1 data sources.
		/// The AutoProvider is not recommended because most time this results to the opening 
		/// of connection to the data source twice: initially determine the data provider
		/// and then connecting with required provider.
		/// </remarks>
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("DataSource.DataProvider", "The data source type. Auto is not recommended as it usually causes connecting to the data source to take longer.")]
		public DataProvider DataProvider
		{
			get
			{
				return _dataProvider;
			}
			set
			{
				if (_dataProvider == value) return;
				_dataProvider = value;
				_dataLinkBase = null;
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The connection string managed by the <see cref="OleDbConnection"/>
		/// and the <see cref="OdbcConnection"/> classes.
		/// </summary>
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("DataSource.ConnectionString", "The connection string used to open a database.")]
		public string ConnectionString
		{
			get { return _connectionString; }
			set
			{
				if (string.Equals(_connectionString, value)) return;
				_connectionString = value;
				_dataLinkBase = null;

				// Force fetching data source information at next request.
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the DbFactoryName.
		/// </summary>
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("DataSource.FactoryName", "The DbFactoryName string used to open a database.")]
		public string FactoryName
		{
			get { return _factoryName; }
			set
			{
				if (string.Equals(_factoryName, value)) return;
				_factoryName = value;
				_dataLinkBase = null;

				// Force fetching data source information at next request.
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The source of data for the report.
		/// </summary>
		/// <remarks>
		/// Depending on <c>DataProvider</c> and <c>RecordSourceType</c> this could be 
		/// SQL Select query, stored procedure or table name.
		/// </remarks>
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("DataSource.RecordSource", "The SQL statement, the name of a table or view, or the name of a stored procedure.")]
		public string RecordSource
		{
			get { return _recordSource; }
			set
			{
				if (string.Equals(_recordSource, value)) return;

				_recordSource = value;

				// Force fetching data source information at next request.
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies the type of the record source (plain SQL select statement, 
		/// stored procedure call or table name).
		/// </summary>
		/// <remarks>
		/// The AutoRecordSourceType mode is not recommended because it requires more 
		/// time to connect to the data source.
		/// </remarks>
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("DataSource.RecordSourceType", "The type of the record source - Text (SQL), Stored Procedure, Table, or Auto. Auto is not recommended as connecting may take longer.")]
		public RecordSourceType RecordSourceType
		{
			get { return _recordSourceType; }
			set
			{
				if (_recordSourceType == value) return;
				_recordSourceType = value;

				// Force fetching data source information at next request.
				ResetDataSourceInfo();
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies the type of expression to be used by the <see cref="Filter"/> property.
		/// </summary>
		[DefaultValue(c_DefFilterSyntax)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.FilterSyntax", "Syntax used by the filter property.")]
		public FilterExpressionSyntax FilterSyntax
		{
			get { return _filterSyntax; }
			set
			{
				if (_filterSyntax == value) return;
				// Filter, FilterSyntax, CommandTimeOut and IsolationLevel do not clear the cached
				// table, so during rendering a change may not reach data that is already fetched.
				_filterSyntax = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies the rows to be included in the report.
		/// </summary>
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.Filter", "Expression used to filter data rows fetched by the data source.")]
		public string Filter
		{
			get { return _filter; }
			set
			{
				if (_filter == value) return;
				_filter = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Specifies the maximum number of rows to be included in the report.
		/// </summary>
		[DefaultValue(c_DefMaxRecords)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.MaxRecords", "The maximum number of data rows to be included in the report (zero includes all rows).")]
		public int MaxRecords
		{
			get { return _maxRecords; }
			set
			{
				if (_maxRecords == value) return;
				_maxRecords = value;
				// MaxRecords clears the cache but keeps the schema info, since a row limit does
				// not change the columns.
				ClearCachedTable();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the data base connection time out.
		/// </summary>
		/// <remarks>
		/// Default value is <c>DataSource.c_DefCommandTimeOut</c>.
		/// </remarks>
		[DefaultValue(c_DefCommandTimeOut)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.CommandTimeOut", "Number of seconds to wait before the data connection times out (-1 uses the default value, usually 30s).")]
		public int CommandTimeOut
		{
			get { return _commandTimeOut; }
			set
			{
				if (_commandTimeOut == value) return;
				_commandTimeOut = value;
				OnPropertyChanged();
			}
		}
		#endregion

		#region public advanced properties

		/// <summary>
		/// Sets the recordset as C1FlexReportRecordset or ADO recordset.
		/// </summary>
		/// <remarks>
		/// Recordset can be also DataView, DataTable, dataset.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Recordset
		{
			get { return _recordset; }
			set
			{
				if (_recordset == value) return;
				SetRecordset(value);
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the isolation level for OleDbTransaction used to retrieve the data.
		/// </summary>
		[DefaultValue(c_DefIsolationLevel)]
		[RefreshProperties(RefreshProperties.All)]
		[C1Category("Data")]
		[C1Description("DataSource.IsolationLevel", "Isolation level for OleDBTransaction used to retrieve the report data.")]
		public IsolationLevel IsolationLevel
		{
			get { return _isolationLevel; }
			set
			{
				if (_isolationLevel == value) return;
				_isolationLevel = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets the collection that specifies the sort definitions for the data source.
		/// </summary>
		[Browsable(false)]
		public SortDefinitionCollection SortDefinitions
		{
			get { return _sortDefinitionCollection; }
		}

		/// <summary>
		/// Gets the collection that specifies the calculated fields for the data source.
		/// </summary>
		[Browsable(false)]
		public CalculatedFieldCollection CalculatedFields
		{
			get { return _calculatedFieldCollection; }
		}

		#endregion

		#region Import Legacy

		static object ConvertParameterToTarget(string parameter, ParameterType type)
		{
			switch (type)
			{
				case ParameterType.Boolean:
					// Any text other than "true", compared without case, gives false, never null.
					return string.Compare(parameter, "true", true) == 0;
				case ParameterType.DateTime:
				case ParameterType.Time:
				case ParameterType.Date:
					DateTime dt;
					if (System.DateTime.TryParse(parameter, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
						return dt;
					break;
				case ParameterType.Double:
					double d;
					if (double.TryParse(parameter, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
						return d;
					break;
				case ParameterType.Integer:
					int i;
					if (int.TryParse(parameter, NumberStyles.Any, CultureInfo.InvariantCulture, out i))
						return i;
					break;
				default:
					return parameter;
			}
			// Date, Double and Integer text that does not parse gives null, so the parameter gets
			// no default and the allowed value is skipped.
			return null;
		}

		ReportParameter ParseOneParameter(List<string> p)
		{
			ParameterType pt = ParameterType.String;
			object defValue = null;
			string[] values = null;
			bool multi = false;
			// Items are positional: name, type, default value, then a '|'-separated list of
			// allowed values. An unknown type word keeps String.
			if (p.Count > 1)
			{
				switch (p[1].ToLower(CultureInfo.InvariantCulture))
				{
					case "date":
						pt = ParameterType.Date;
						break;
					case "datetime":
						pt = ParameterType.DateTime;
						break;
					case "time":
						pt = ParameterType.Time;
						break;
					case "byte":
					case "long":
					case "bit":
					case "int":
					case "short":
						pt = ParameterType.Integer;
						break;
					case "currency":
					case "single":
					case "double":
					case "ieeesingle":
					case "ieeedouble":
						pt = ParameterType.Double;
						break;
					case "bool":
					case "yesno":
					case "boolean":
						pt = ParameterType.Boolean;
						break;
					case "text":
					case "string":
						pt = ParameterType.String;
						break;
					case "list":
						pt = ParameterType.String;
						multi = true;
						break;
				} // case
			}

			if (p.Count > 2)
			{
				string svalue = Utils.Unquote(p[2]);
				defValue = ConvertParameterToTarget(svalue, pt);
			}

			if (p.Count > 3)
			{
				// Every list entry becomes both the value, after conversion, and its label;
				// entries that fail conversion are dropped without error.
				values = p[3].Split('|');
			}

			ReportParameter res = new ReportParameter();
			res.Name = p[0];
			res.DataType = pt;
			res.MultiValue = multi;
			res.Value = defValue;
			if (values != null)
			{
				for (int i = 0; i < values.Length; i++)
				{
					object iv = ConvertParameterToTarget(values[i], pt);
					if (iv != null)
					{
						res.AllowedValuesDefinition.Values.Add(new ReportLabeledValue(iv, values[i]));
					}
				}
			}
			return res;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ParseParameters(string fullString, ReportParameterCollection parameters)
		{
			// get the string
			if (string.IsNullOrEmpty(fullString))
			{
				return fullString;
			}

			// get the full string
			string ret = fullString.Trim();

			// make sure we have a non - empty string
			if (string.IsNullOrEmpty(ret))
			{
				return fullString;
			}

			// the string must begin with Parameters
			if (!ret.ToUpper().StartsWith("PARAMETERS"))
			{
				return fullString;
			}

			// see where the remaining part is
			int iSep = ret.IndexOf(';');

			if (iSep < 0)
			{
				return fullString;
			}

			// cut off the remaining part of the string
			string sstring = ret.Substring(iSep + 1).Trim();

			// will parse from this string
			string curParams = ret.Substring("Parameters".Length + 1, iSep - ("Parameters".Length + 1 - 1));

			// do the parsing
			int i = 0;
			int lastFrom = 0;
			List<string> curParam = new List<string>();
			// Suspend batches the additions; Resume runs only if no token throws, so a malformed
			// declaration leaves the collection suspended.
			parameters.Suspend();
			while (i < curParams.Length)
			{
				while (curParams[i] <= ' ' && i < curParams.Length) i++;
				char closeChar = '\0';
				switch (curParams[i])
				{
					case '[':
						closeChar = ']';
						break;
					case '#':
						closeChar = '#';
						break;
					case '\'':
						closeChar = '\'';
						break;
					case '"':
						closeChar = '"';
						break;
				}
				string curStr = "";
				if (closeChar != '\0')
				{
					i++;
					lastFrom = i;
					while (curParams[i] != closeChar && i < curParams.Length) i++;
					curStr = curParams.Substring(lastFrom, i - lastFrom);
					i++;
				}
				else
				{
					lastFrom = i;
					while ((curParams[i] != ',' && curParams[i] != ';') && (curParams[i] > ' ' && i < curParams.Length)) i++;
					curStr = curParams.Substring(lastFrom, i - lastFrom);
				}
				curParam.Add(curStr);
				// A parameter is emitted only when a comma or semicolon follows its last item; the
				// semicolon kept at the end of curParams makes sure the last declaration is
				// flushed.
				if (curParams[i] == ';' || curParams[i] == ',')
				{
					if (curParam.Count > 0)
					{
						parameters.Add(ParseOneParameter(curParam));
					}
					curParam.Clear();
					i++;
				}
			}
			parameters.Resume();

			// now return the part of string that is to be used for datasource
			return sstring;
		}

		/// <exclude/>
		protected internal override void Import(XmlNodeWrapperBase node)
		{
			_connectionString = Legacy.Utils.ReadString(node, "ConnectionString", null);
			_factoryName = Legacy.Utils.ReadString(node, "FactoryName", null);
			// Legacy record source and filter text may begin with a "Parameters ...;" declaration;
			// it is moved into the report parameters and removed from the stored text.
			// ParentReport must be set before Import.
			_recordSource = ParseParameters(Legacy.Utils.ReadString(node, "RecordSource", null), ParentReport.Parameters);
			_recordSourceType = RecordSourceType.Auto;
			_filter = ParseParameters(Legacy.Utils.ReadString(node, "Filter", null), ParentReport.Parameters);
			_maxRecords = Legacy.Utils.ReadInt(node, "MaxRecords", 0);
			_commandTimeOut = Legacy.Utils.ReadInt(node, "CommandTimeOut", -1);
			_isolationLevel = Legacy.Utils.ReadEnum<IsolationLevel>(node, "IsolationLevel", IsolationLevel.ReadCommitted);
			_dataProvider = Legacy.Utils.ReadEnum(node, "DataProvider", DataProvider.Auto);
			// Imported sources always use Auto record source type and Literal parameter passing,
			// whatever the node holds.
			_parameterPassingMode = ParameterPassingMode.Literal;
		}

		#endregion

		#region DataSourcesPropsTable

		/// <summary><exclude/></summary>
		private class DataSourcePropsTable : PropsTable<DataSource>
		{
			const string DataProviderProp = "DataProvider";
			const string ConnectionStringProp = "ConnectionString";
			const string FactoryNameProp = "FactoryName";
			const string RecordSourceProp = "RecordSource";
			const string RecordSourceTypeProp = "RecordSourceType";
			const string FilterProp = "Filter";
			const string FilterSyntaxProp = "FilterSyntax";
			const string MaxRecordsProp = "MaxRecords";
			const string CommandTimeoutProp = "CommandTimeout";
			const string IsolationLevelProp = "IsolationLevel";
			const string SortingProp = "Sorting";
			const string SortDefinitionsProp = "SortDefinitions";
			const string CalculatedFieldsProp = "CalculatedFields";
			const string EncloseParameterValuesProp = "EncloseParameterValues";
			const string ParameterPassingModeProp = "ParameterPassingMode";

			public DataSourcePropsTable()
			{
				RegisterProp(DataProviderProp
					, (w, o) => w.WriteEnum(DataProviderProp, o._dataProvider, c_DefProviderType)
					, (r, o) => o._dataProvider = r.ReadEnum<DataProvider>());

				RegisterProp(ConnectionStringProp
					, (w, o) => w.WriteIfNotNullOrEmpty(ConnectionStringProp, o._connectionString)
					, (r, o) => o._connectionString = r.ReadString());

				RegisterProp(FactoryNameProp
					, (w, o) => w.WriteIfNotNullOrEmpty(FactoryNameProp, o._factoryName)
					, (r, o) => o._factoryName = r.ReadString());

				RegisterProp(RecordSourceProp
					, (w, o) => w.WriteIfNotNullOrEmpty(RecordSourceProp, o._recordSource)
					, (r, o) => o._recordSource = r.ReadString());

				RegisterProp(RecordSourceTypeProp
					, (w, o) => w.WriteEnum(RecordSourceTypeProp, o._recordSourceType, c_DefRecordSourceType)
					, (r, o) => o._recordSourceType = r.ReadEnum<RecordSourceType>());

				RegisterProp(FilterProp
					, (w, o) => w.WriteIfNotNullOrEmpty(FilterProp, o._filter)
					, (r, o) => o._filter = r.ReadString());

				RegisterProp(FilterSyntaxProp
					, (w, o) => w.WriteEnum(FilterSyntaxProp, o._filterSyntax, c_DefFilterSyntax)
					, (r, o) => o._filterSyntax = r.ReadEnum<FilterExpressionSyntax>());

				RegisterProp(MaxRecordsProp
					, (w, o) => w.WriteInt(MaxRecordsProp, o._maxRecords, c_DefMaxRecords)
					, (r, o) => o._maxRecords = r.ReadInt());

				RegisterProp(CommandTimeoutProp
					, (w, o) => w.WriteInt(CommandTimeoutProp, o._commandTimeOut, c_DefCommandTimeOut)
					, (r, o) => o._commandTimeOut = r.ReadInt());

				RegisterProp(IsolationLevelProp
					, (w, o) => w.WriteEnum(IsolationLevelProp, o._isolationLevel, c_DefIsolationLevel)
					, (r, o) => o._isolationLevel = r.ReadEnum<IsolationLevel>());

				// Empty collections are not written, so on reading they keep whatever they held
				// before.
				RegisterProp(SortDefinitionsProp
					, (w, o) => { if (o._sortDefinitionCollection.Count > 0) w.WriteCollection(SortDefinitionsProp, o._sortDefinitionCollection, false, false, false, true); }
					, (r, o) => r.ReadCollection(o._sortDefinitionCollection));

				RegisterProp(CalculatedFieldsProp
					, (w, o) => { if (o._calculatedFieldCollection.Count > 0) w.WriteCollection(CalculatedFieldsProp, o._calculatedFieldCollection, false, false, false, true); }
					, (r, o) => r.ReadCollection(o._calculatedFieldCollection));

				RegisterProp(EncloseParameterValuesProp
					, (w, o) => w.WriteBool(EncloseParameterValuesProp, o._encloseParameterValues, c_DefEncloseParameterValues)
					, (r, o) => o._encloseParameterValues = r.ReadBool());

				RegisterProp(ParameterPassingModeProp
					, (w, o) => w.WriteEnum(ParameterPassingModeProp, o._parameterPassingMode, c_DefParameterPassingMode)
					, (r, o) => o._parameterPassingMode = r.ReadEnum<ParameterPassingMode>());

				// For legacy compatibility.
				RegisterProp(SortingProp
					, (w, o) => { } // it's never written
					, (r, o) => r.ReadCollection(o._sortDefinitionCollection));
			}
		}
		#endregion
	}
}
