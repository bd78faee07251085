using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.DataFilter;
using C1.WPF.Input;
using C1.WPF.Menu;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Expression = System.Linq.Expressions.Expression;

namespace C1.WPF.Grid
{
	/// <summary>
	/// Represents a column definition in a <see cref="FlexGrid"/>.
	/// </summary>
	public partial class GridColumn : GridRowCol
	{
		internal static double DEFAULT_COLUMN_WIDTH = 150;
		internal const double DEFAULT_COLUMN_MINWIDTH = 0;
		internal const double DEFAULT_COLUMN_MAXWIDTH = double.PositiveInfinity;
		private static InputScope DefaultInputType = KeyboardTypeEx.Default;

		private string _columnName;
		private string _header;
		private string _format;
		private Type _dataType;
		private PropertyInfo _propertyInfo;
		private Func<object, object> _valueGetter;
		private Action<object, object> _valueSetter;

		private bool _allowGrouping;
		private bool _allowMerging;
		private bool _wordWrap;
		private bool _headerWordWrap;
		private IValueConverter _valueConverter;

		private C1ScopedDataCollection<object> _sortDataCollection;
		private C1ScopedDataCollection<object> _filterDataCollection;
		private C1ScopedDataCollection<object> _groupDataCollection;

		private Brush _backgroundColor;
		private Brush _textColor;
		private Brush _headerBackgroundColor;
		private Brush _headerTextColor;
		private GridColumnOptionsMenuVisibility? _optionsMenuVisibility;

		/// <summary>
		/// Initializes a new instance of the <see cref="GridColumn"/> class.
		/// </summary>
		public GridColumn()
		{
			AggregateFunctions.CollectionChanged += OnAggregateFunctionsChanged;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GridColumn"/> class and sets the <see cref="Binding"/> to the specified property.
		/// </summary>
		/// <param name="property">A property to infer the column initial properties from.</param>
		public GridColumn(PropertyInfo property) : this()
		{
			Binding = property.Name;
			// A property without a setter makes the column read-only.
			IsReadOnly = !property.CanWrite;
			// Defaults for width, input scope, format and alignment are inferred from the property
			// type with nullability stripped. Enum properties get a data map over all their
			// values.
			var type = property.PropertyType.GetNonNullableType();
			if (type == typeof(string))
			{
				Width = new GridLength(180d);
			}
			else if (type.IsNumericIntegral())
			{
				InputType = KeyboardTypeEx.Numeric;
				Width = new GridLength(100d);
				Format = "n0";
				HorizontalAlignment = HorizontalAlignmentEx.Right;
			}
			else if (type.IsNumericNonIntegral())
			{
				InputType = KeyboardTypeEx.Decimal;
				Width = new GridLength(100d);
				Format = "n2";
				HorizontalAlignment = HorizontalAlignmentEx.Right;
			}
			else if (type == typeof(bool))
			{
				Width = new GridLength(70d);
				HorizontalAlignment = HorizontalAlignmentEx.Center;
			}
            else if (type.IsDateTime())
            {                
                // Types that IsDate reports as dates get the short date format "d". Other
                // date/time types get the short time format "t".
                Format = type.IsDate() ? "d" : "t";
            }
            else if (type == typeof(Uri))
			{
				InputType = KeyboardTypeEx.Url;
			}
			else if (type.GetTypeInfo().IsEnum)
			{
				this.DataMap = new GridDataMap()
				{
					ItemsSource = Enum.GetValues(type)
				};
			}
		}

		#region Object Model

		/// <summary>
		/// Gets the grid that this column belong to.
		/// </summary>
		public FlexGrid Grid => Columns?.Grid;

		/// <summary>
		/// Gets the <see cref="GridCellFactory"/> object that manages both the columns and rows in this column's grid.
		/// </summary>
		public GridCellFactory CellFactory => this.Grid?.TopCellFactory;

		/// <summary>
		/// Gets or sets the collection of columns that this column belongs to.
		/// </summary>
		protected internal GridColumnCollection Columns { get; internal set; }

		/// <summary>
		/// Gets or sets a value that indicates the input scope for editing textbox values.
		/// </summary>
		public InputScope InputType { get; set; } = DefaultInputType;

		/// <summary>
		/// Gets the collection of aggregate functions to apply to the data in the column.
		/// </summary>
		public GridAggregateFunctionCollection AggregateFunctions { get; } = new GridAggregateFunctionCollection();
		#endregion Object Model

		#region Public API

		/// <summary>
		/// Gets or sets the unique name of the column.
		/// </summary>
		public string ColumnName
		{
			// A blank name falls back to the binding path, so an unnamed column is identified by
			// the property it binds.
			get 
			{ 
				if (string.IsNullOrWhiteSpace(_columnName))
				{
					return this.Binding;
				}
				return _columnName;
			}
			set => _columnName = value; 
		}

		/// <summary>
		/// Gets or sets the column data cells background color.
		/// </summary>
		public Brush Background
		{
			get => _backgroundColor; set
			{
				_backgroundColor = value;
				Refresh(GridRowColType.Cell);
				OnPropertyChanged(nameof(Background));
			}
		}

		/// <summary>
		/// Gets or sets a value that represents the column data cells text color.
		/// </summary>
		public Brush Foreground
		{
			get => _textColor;
			set
			{
				_textColor = value;
				Refresh(GridRowColType.Cell);
				OnPropertyChanged(nameof(Foreground));
			}
		}

		/// <summary>
		/// Gets or sets the column header background color.
		/// </summary>
		public Brush HeaderBackground
		{
			get => _headerBackgroundColor;
			set
			{
				_headerBackgroundColor = value;
				Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(HeaderBackground));
			}
		}

		/// <summary>
		/// Gets or sets a value that represents the column header text color.
		/// </summary>
		public Brush HeaderForeground
		{
			get => _headerTextColor;
			set
			{
				_headerTextColor = value;
				Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(HeaderForeground));
			}
		}

		/// <summary>
		/// Gets or sets the text displayed in the column header.
		/// </summary>
		public string Header
		{
			get => _header;
			set
			{
				_header = value;
				Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(Header));
			}
		}

		/// <summary>
		/// Gets or sets the format string used to display the column data.
		/// </summary>
		public string Format
		{
			get => _format;
			set
			{
				_format = value;
				Refresh(GridRowColType.Cell);
				OnPropertyChanged(nameof(Format));
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates the column is read-only.
		/// </summary>
		public bool IsReadOnly { get; set; }

		private bool _isVisible = true;
		/// <summary>
		/// Gets or sets a value that indicates whether the column is visible.
		/// </summary>
		public bool IsVisible
		{
			get => _isVisible;
			set
			{
				// Nothing happens if the value is unchanged. Otherwise the cell factory is told
				// before and after the change, which lets it animate the column's appearance or
				// removal.
				if (_isVisible != value)
				{
					OnIsVisibleChanging();
					_isVisible = value;
					OnIsVisibleChanged();
				}
			}
		}

		private string _binding = "";
		/// <summary>
		/// Gets or sets the name (or path to) the property that the column is bound to.
		/// </summary>
		public string Binding
		{
			get => _binding; set
			{
				if (_binding != value)
				{
					_binding = value;
					InvalidateDataType();
					this.Refresh();
					// ColumnName and ActualHeader derive from Binding while no explicit name or
					// header is set, so their change is raised too.
					if (String.IsNullOrWhiteSpace(_columnName)) 
					{
						OnPropertyChanged(nameof(ColumnName));
					}
					if(_header == null)
					{
						OnPropertyChanged(nameof(ActualHeader));
					}
					OnPropertyChanged(nameof(Binding));
				}
			}
		}

		private string _sortMemberPath = "";
		/// <summary>
		/// Gets or sets the name of the property name or path that this column should sort by.
		/// </summary>
		public string SortMemberPath
		{
			get => _sortMemberPath;
			set
			{
				if (_sortMemberPath != value)
				{
					_sortMemberPath = value;
					// Changing any member path drops the scoped collection built over the old
					// path. It is recreated lazily on next access.
					_sortDataCollection?.Dispose();
					_sortDataCollection = null;
					this.Refresh(GridRowColType.Header);
					OnPropertyChanged(nameof(SortMemberPath));
				}
			}
		}
		private string _filterMemberPath = "";
		/// <summary>
		/// Gets or sets the name of the property name or path that this column should filter by.
		/// </summary>
		public string FilterMemberPath
		{
			get => _filterMemberPath;
			set
			{
				if (_filterMemberPath != value)
				{
					_filterMemberPath = value;
					_filterDataCollection?.Dispose();
					_filterDataCollection = null;
					this.Refresh(GridRowColType.Header);
					OnPropertyChanged(nameof(FilterMemberPath));
				}
			}
		}
		private string _groupMemberPath = "";
		/// <summary>
		/// Gets or sets the name of the property name or path that this column should group by.
		/// </summary>
		public string GroupMemberPath
		{
			get => _groupMemberPath;
			set
			{
				if (_groupMemberPath != value)
				{
					_groupMemberPath = value;
					_groupDataCollection?.Dispose();
					_groupDataCollection = null;
					this.Refresh(GridRowColType.Header);
					OnPropertyChanged(nameof(GroupMemberPath));
				}
			}
		}

		private bool _allowSorting = true;
		/// <summary>
		/// Gets or sets a value that determines whether the user can sort the column by 
		/// clicking the header cell, or hide the column via the column options drop-down.
		/// </summary>
		public bool AllowSorting
		{
			get => _allowSorting; 
			set
			{
				_allowSorting = value;
				this.Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(AllowSorting));
			}
		}
		private bool _allowFiltering = true;
		/// <summary>
		/// Gets or sets a value that determines whether the user can filter the column by clicking the options 
		/// in the header cell, or hide the column via the column options drop-down.
		/// </summary>
		public bool AllowFiltering
		{
			get => _allowFiltering; 
			set
			{
				_allowFiltering = value;
				this.Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(AllowFiltering));
			}
		}

		/// <summary>
		/// Gets or sets a value that determines whether the user can drag a header cell to create a group. 
		/// </summary>
		public bool AllowGrouping
		{
			get => _allowGrouping; 
			set
			{
				_allowGrouping = value; 
				this.Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(AllowGrouping));
			}
		}
		/// <summary>
		/// Gets or sets a value that indicates whether cells in the column can be merged 
		/// when they contain the same content.
		/// </summary>
		public bool AllowMerging
		{
			get => _allowMerging; 
			set
			{
				_allowMerging = value;
				this.Grid?.Refresh();
				OnPropertyChanged(nameof(AllowMerging));
			}
		}
		private bool _allowResizing = true;
		/// <summary>
		/// Gets or sets a value that determines whether the user can change the column width (workspace layout).
		/// </summary>
		public bool AllowResizing
		{
			get => _allowResizing; 
			set
			{
				_allowResizing = value;
				OnPropertyChanged(nameof(AllowResizing));
			}
		}
		private bool _allowDragging = true;
		/// <summary>
		/// Gets or sets a value that determines whether the user can reorder the column by dragging the column header (workspace layout).
		/// </summary>
		public bool AllowDragging
		{
			get => _allowDragging; 
			set
			{
				_allowDragging = value;
				OnPropertyChanged(nameof(AllowDragging));
			}
		}
		
		private double _minWidth = double.NaN;
		/// <summary>
		/// Gets or sets the minimum width of a column.
		/// </summary>
		/// <remarks>Any value is used instead of the <see cref="FlexGridBase.ColumnMinWidth"/>, use double.NaN to use the default 
		/// <see cref="C1.WPF.Grid.FlexGridBase.ColumnMinWidth"/> of 0.
		/// </remarks>
		public double MinWidth
		{
			get => _minWidth; 
			set
			{
				_minWidth = value;
				this.Grid?.TopCellFactory.OnColumnsChanged(GridCellFactoryNotifyChange.CreateDimensionChange(Type, this.Index));
				OnPropertyChanged(nameof(MinWidth));
			}
		}
		
		private double _maxWidth = double.NaN;
		/// <summary>
		/// Gets or sets the maximum width of a column.
		/// </summary>
		/// <remarks>Any value is used instead of the <see cref="FlexGridBase.ColumnMaxWidth"/>, use double.NaN to use the default 
		/// <see cref="C1.WPF.Grid.FlexGridBase.ColumnMaxWidth"/> of <see cref="double.PositiveInfinity"/>.
		/// </remarks>
		public double MaxWidth
		{
			get => _maxWidth; 
			set
			{
				_maxWidth = value;
				this.Grid?.TopCellFactory.OnColumnsChanged(GridCellFactoryNotifyChange.CreateDimensionChange(Type, this.Index));
				OnPropertyChanged(nameof(MaxWidth));
			}
		}
		
		private GridLength _width = GridLengthEx.Default;
		/// <summary>
		/// Gets or sets the width of the column optionally using units (px, in, cm), star sizing, or auto-sizing.
		/// </summary>
		/// <remarks>Any value is used instead of the <see cref="FlexGridBase.ColumnWidth"/>, use <see cref="GridLength.Auto"/> to use the default
		/// <see cref="C1.WPF.Grid.FlexGridBase.ColumnWidth"/>.
		/// </remarks>
		public GridLength Width
		{
			get => _width; 
			set
			{
				// Equal lengths are ignored to avoid re-measuring every column's dimensions.
				if (!GridLengthEx.IsSame(_width, value))
				{
					_width = value;
					this.Grid?.InvalidateColumnDimensions(Type, Index);
					OnPropertyChanged(nameof(Width));
				}
			}
		}

		private HorizontalAlignment _horizontalAlignment = HorizontalAlignmentEx.Left;
		/// <summary>
		/// Gets or sets the horizontal alignment of the text in the column cells.
		/// </summary>
		public HorizontalAlignment HorizontalAlignment
		{
			get => _horizontalAlignment;
			set
			{
				_horizontalAlignment = value;
				this.Refresh(GridRowColType.Cell);
				OnPropertyChanged(nameof(HorizontalAlignment));
			}
		}

		private HorizontalAlignment _headerHorizontalAlignment = HorizontalAlignmentEx.Left;
		/// <summary>
		/// Gets or sets the horizontal alignment of the column header text.
		/// </summary>
		public HorizontalAlignment HeaderHorizontalAlignment
		{
			get => _headerHorizontalAlignment;
			set
			{
				_headerHorizontalAlignment = value;
				this.Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(HeaderHorizontalAlignment));
			}
		}

		/// <summary>
		/// Gets or sets <see cref="DataTemplate"/> used to display the column data cells.
		/// </summary>
		public DataTemplate CellTemplate { get; set; }

		/// <summary>
		/// Gets or sets <see cref="DataTemplate"/> used to create editors for cells in this column.
		/// </summary>
		public DataTemplate CellEditingTemplate { get; set; }

		/// <summary>
		/// Gets the data type of the column (base on the bound data).
		/// </summary>
		public Type DataType
		{
			get
			{
				CacheDataType();
				return _dataType ?? typeof(object);
			}
		}

		/// <summary>
		/// Gets the column's binding property info.
		/// </summary>
		public PropertyInfo PropertyInfo
		{
			// Resolved lazily and only while the grid has a data collection; until then this
			// returns null. A path that fails to resolve is swallowed, and because _propertyInfo
			// stays null it is retried on every access.
			get
			{
				var directDataCollection = this.Grid?.DataCollection;
				if (directDataCollection != null && this._propertyInfo == null)
				{
					try
					{
						var dataItemType = directDataCollection.GetItemType();
						var castedParameterExpression = Expression.Convert(Expression.Parameter(typeof(object), "dataItem"), dataItemType);
						// The false argument is passed here, while CacheDataType passes true for
						// the same path. An indexer path yields the indexer's PropertyInfo rather
						// than a member.
						var propertyExpression = castedParameterExpression.GetPropertyPathExpression(Binding, false);
						if (propertyExpression is MemberExpression memberExpression)
						{
							_propertyInfo = memberExpression.Member as PropertyInfo;
						}
						else if (propertyExpression is IndexExpression indexExpression)
						{
							_propertyInfo = indexExpression.Indexer;
						}
					}
					catch
					{
					}
				}
				return _propertyInfo;
			}
		}

		/// <summary>
		/// Gets or sets the converter applied to the column data.
		/// </summary>
		public IValueConverter ValueConverter
		{
			get => _valueConverter; set
			{
				_valueConverter = value;
				Refresh();
				OnPropertyChanged(nameof(ValueConverter));
			}
		}
		/// <summary>
		/// Gets or sets a dictionary used to convert raw data to display values.
		/// </summary>
		public GridDataMap DataMap { get; set; } = null;

		/// <summary>
		/// Gets or sets a value that indicates whether cells in this column should wrap their content or 
		/// clip them when their content does not fit in the cell.
		/// </summary>
		public bool WordWrap
		{
			get => _wordWrap; set
			{
				_wordWrap = value;
				Refresh(GridRowColType.Cell);
				OnPropertyChanged(nameof(WordWrap));
			}
		}
		/// <summary>
		/// Gets or sets a value that indicates whether headers in this column should wrap their content or 
		/// clip them when their content does not fit in the cell.
		/// </summary>
		public bool HeaderWordWrap
		{
			get => _headerWordWrap; set
			{
				_headerWordWrap = value;
				Refresh(GridRowColType.Header);
				OnPropertyChanged(nameof(HeaderWordWrap));
			}
		}

		/// <summary>
		/// Gets the sort direction of the column, or null if <see cref="SortDirection.Unspecified"/> or multiple columns are being sorted.
		/// </summary>
		public SortDirection? SortDirection
		{
			// The column's own scoped collection reports the sort. Only the first description's
			// direction is returned, and null means unsorted or that the path cannot be sorted.
			get 
			{
				if (this.Grid == null)
					return null;
				if (this.SortDataCollection.CanSort(ActualSortMemberPath))
				{
					var sortDescriptions = this.SortDataCollection.GetSortDescriptions();
					if (sortDescriptions != null && sortDescriptions.Count > 0)
						return sortDescriptions[0].Direction;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the column header options menu should be visible.
		/// </summary>
		public GridColumnOptionsMenuVisibility? OptionsMenuVisibility
		{
			get => _optionsMenuVisibility;
			set
			{
				var o = _optionsMenuVisibility;
				if (o != value)
				{
					_optionsMenuVisibility = value;
					this.Grid?.Refresh(GridCellType.ColumnHeader, new GridCellRange(-1, Index));
					OnPropertyChanged(nameof(OptionsMenuVisibility));
				}
			}
		}

		#endregion Public API

		#region Internal API

		/// <summary>
		/// Returns a merged range if the cell merges with another cell.
		/// </summary>
		/// <param name="cellType">The cell type to check for merge range.</param>
		/// <param name="range">The position of the cell in the <see cref="FlexGrid"/>.</param>
		/// <param name="row">The row corresponding to the cell.</param>
		/// <returns>The merged range of the column.</returns>
		protected internal virtual GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range, GridRow row) => range;
		/// <summary>
		/// Returns the kind of the cell's UI. 
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The current row.</param>
		/// <returns>The kind of cell's UI.</returns>
		protected internal virtual object GetCellKind(GridCellType cellType, GridRow row)
		{
			var range = new GridCellRange(row.Index, Index);
			var cellContentType = CellFactory.GetCellContentType(cellType, range);
			// Plain, non-wrapping text cells use the light GridTextCellView when the factory
			// allows custom cells. Wrapping text needs a real TextBlock.
			if (!WordWrap && (cellContentType is Type typeOfCell && typeOfCell == typeof(TextBlock)) &&
			   CellFactory.AllowCustomCell(cellType, range))
			{
				return typeof(GridTextCellView);
			}
			return cellContentType;
		}

		/// <summary>
		/// Creates a <see cref="GridCellView"/> or used a cached one, and associates it with the specified cell.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="cellKind">The cell's UI kind.</param>
		/// <param name="row">The current row.</param>
		/// <returns>A new or cached cell.</returns>
		protected internal virtual GridCellView CreateCell(GridCellType cellType, object cellKind, GridRow row)
		{
			if (cellKind is Type kindOfCell && kindOfCell == typeof(GridTextCellView))
			{
				var cell = new GridTextCellView();
				return cell;
			}
			return new GridCellView()
			{
				Content = CellFactory.CreateCellContent(cellType, new GridCellRange(row.Index, Index), cellKind)
			};
		}

		/// <summary>
		/// Binds a cell to a particular item's data, property, and <see cref="ValueConverter"/>.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="cell">The cell to bind.</param>
		/// <param name="row">The row containing the cell.</param>
		protected internal virtual void BindCell(GridCellType cellType, GridCellView cell, GridRow row)
		{
			if (cell is GridTextCellView textCell)
			{
				textCell.Text = this.Grid.GetCellText(cellType, row, this);
				textCell.TextMargin = this.Grid.CellPadding;
				textCell.HorizontalTextAlignment = this.HorizontalAlignment;
				textCell.VerticalTextAlignment = VerticalAlignmentEx.Center;
			}
			else
			{
				CellFactory.BindCellContent(cellType, new GridCellRange(row.Index, Index), cell.ReadOnlyContent);
			}
		}

		/// <summary>
		/// Removes the cell from its parent row, and clears its binding.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="cell">The cell to unbind.</param>
		/// <param name="row">The row containing the cell.</param>
		protected internal virtual void UnbindCell(GridCellType cellType, GridCellView cell, GridRow row)
		{
			// Text cell views hold no content binding, so there is nothing to unbind for them.
			if (!(cell is GridTextCellView)) {
				CellFactory.UnbindCellContent(cellType, new GridCellRange(row.Index, Index), cell.ReadOnlyContent);
			}
		}

		/// <summary>
		/// Called when a cell is prepared for active binding. Useful before to rebining when deactivating the cell.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The current row.</param>
		/// <param name="cell">The cell to prepare.</param>
		/// <param name="internalBorders">The cell's internal borders.</param>
		protected internal virtual void PrepareCell(GridCellType cellType, GridRow row, GridCellView cell, Thickness internalBorders)
		{
			if (cellType == GridCellType.Cell)
			{
				if (Background is not null)
				{
					cell.Background = Background;
				}
				if (Foreground is not null)
				{
					cell.Foreground = Foreground;
				}
			}
			if (cellType == GridCellType.ColumnHeader)
			{
				if (HeaderBackground is not null)
				{
					cell.Background = HeaderBackground;
				}
				if (HeaderForeground is not null)
				{
					cell.Foreground = HeaderForeground;
				}
			}
		}

		/// <summary>
		/// Returns the type of the cell's display content.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The row containing the cell.</param>
		/// <returns>The type of the cell's display content.</returns>
		protected internal virtual object GetCellContentType(GridCellType cellType, GridRow row)
		{
			if (cellType == GridCellType.ColumnHeader)
			{
				return typeof(GridColumnHeaderCell);
			}
			if(cellType == GridCellType.Cell)
			{
				if(CellTemplate is not null)
				{
					return CellTemplate;
				}
				if (this.DataType.GetNonNullableType() == typeof(bool))
				{
					return typeof(C1CheckBox);
				}
			}

			return typeof(TextBlock);
		}

		/// <summary>
		/// Creates a control used to display the cell value. For example, a <see cref="TextBox"/>.
		/// </summary>
		/// <remarks>When the virtualizing option is used, cells can use the <see cref="BindCellContent"/>
		/// method to associate a single control with many items.</remarks>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The row containing the cell.</param>
		/// <param name="cellContentType">The type of the cell's display content.</param>
		/// <returns>The cell content which can be bound.</returns>
		protected internal virtual FrameworkElement CreateCellContent(GridCellType cellType, object cellContentType, GridRow row) 
		{
            if (cellType == GridCellType.ColumnHeader)
            {
                var columnHeaderCell = new GridColumnHeaderCell();
                columnHeaderCell.SetBinding(GridColumnHeaderCell.PopupStyleProperty, this.Grid, nameof(this.Grid.PopupStyle));
                columnHeaderCell.OutlineBorderColor = this.Grid.ColumnHeaderGridLinesBrush ?? this.Grid.GridLinesBrush;
                columnHeaderCell.OutlineBorderWidth = this.Grid.GridLinesWidth;
                return columnHeaderCell;
            }
            if (cellType == GridCellType.Cell)
            {
                if (CellTemplate is not null)
                {
                    return CellTemplate.CreateContent() as FrameworkElement;
                }
                if(cellContentType is Type type && type == typeof(C1CheckBox))
                {
                    var checkbox = new C1CheckBox();
                    checkbox.MinWidth = 20;
                    checkbox.Width = 20;
                    checkbox.Margin = new Thickness(6,0,6,0);
                    checkbox.HorizontalAlignment = HorizontalAlignment.Center;
                    checkbox.HorizontalContentAlignment = HorizontalAlignment.Center;
                    checkbox.IsTabStop = false;
                    checkbox.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
					return checkbox;
                }
            }
            if (cellContentType is Type kindOfCell && kindOfCell == typeof(TextBlock))
            {
                return new TextBlock();
            }

            return null;
        }

        /// <summary>
        /// Binds the cell content to a particular item's data, property, and <see cref="ValueConverter"/>.
        /// </summary>
        /// <param name="cellContent">The cell content to bind.</param>
        /// <param name="cellType">The cell type.</param>
        /// <param name="row">The row containing the cell.</param>
        protected internal virtual void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridRow row)
        {
            if (cellType == GridCellType.ColumnHeader)
            {
                var headerCell = cellContent as GridColumnHeaderCell;
				(cellContent as GridColumnHeaderCell).Title = this.Grid.GetCellText(cellType, row, this) ?? "";
                headerCell.TitlePadding = this.Grid.CellPadding;
                headerCell.TitleAlignment = HeaderHorizontalAlignment;
                headerCell.WordWrap = HeaderWordWrap;
                // only show the last row, so cells with row span > 1 do not accumulate border widths
                headerCell.OutlineBorderWidth = this.Grid.ColumnHeaderGridLinesVisibility.Has(GridLinesVisibility.Bottom) ? this.Grid.GridLinesWidth : 0;
                headerCell.ShowSort = this.Grid.ShowSort;
                headerCell.SortState = SortDirection;
                headerCell.SortAscendingIconTemplate = this.Grid.SortAscendingIconTemplate;
                headerCell.SortDescendingIconTemplate = this.Grid.SortDescendingIconTemplate;
                headerCell.SortIndeterminateIconTemplate = this.Grid.SortIndeterminateIconTemplate;
                headerCell.SortIconPosition = this.Grid.SortIconPosition;
                // The filter icon replaces the options icon only while this column has an active
                // filter and ShowFilter is on.
                headerCell.OptionsIconTemplate = 
                    this.Grid.ShowFilter && FilterDataCollection.GetFilterExpression() != null ?
                    (this.Grid.FilterIconTemplate ?? C1IconTemplate.Filter) : 
                    (this.Grid.ColumnOptionsIconTemplate ?? C1IconTemplate.ThreeDotsHorizontal);
                headerCell.OptionsMenuVisibility = ActualOptionsMenuVisibility;
                headerCell.OutlineColor = this.Grid.Foreground;
                // Only the first column shows the outline bar, with one level per group level plus
                // one. -1 hides it.
                headerCell.MaxOutline = Index == 0 && this.Grid.ShowOutlineBar ? this.Grid.MaxGroupLevel + 1 : -1;
                // These handlers are removed in UnbindCellContent. Rebinding without unbinding
                // would attach them twice.
                headerCell.OutlineTapped += OnOutlineTapped;
                headerCell.IsOptionsDropDownOpenChanged += OnOptionsDropDownOpenChanged;                
            }
            if (cellType == GridCellType.Cell)
            {
                var item = row.DataItem;
                if (this.CellTemplate != null && cellContent != null)
                {
                    cellContent.SetDataContext(item);
                    return;
                }
                else if(cellContent is C1CheckBox checkbox)
                {
                    var b = this.Grid.GetCellValue(cellType, row, this) as bool?;
                    checkbox.IsChecked = b;
                    checkbox.IsEnabled = !ActualIsReadOnly;
					// The row travels in Tag because the checked handler is shared by all cells of
					// this column.
					checkbox.Tag = row;
                    checkbox.AddCheckedListener(OnCheckBoxChecked);
                    return;
                }
            }
            if (cellContent is TextBlock text)
            {
                LabelEx.SetText(text, this.Grid.GetCellText(cellType, row, this) ?? "");
                LabelEx.SetMargin(text, this.Grid.CellPadding);
                if (cellType == GridCellType.RowHeader)
                {
                    LabelEx.SetLineBreakMode(text, WordWrap ? LineBreakModeEx.WordWrap : LineBreakModeEx.NoWrap);
                    LabelEx.SetAlignments(text, this.HorizontalAlignment, VerticalAlignmentEx.Center);
                }
                else if (cellType == GridCellType.ColumnHeader)
                {
                    LabelEx.SetAlignments(text, this.HeaderHorizontalAlignment, VerticalAlignmentEx.Center);
                }
                else if (cellType == GridCellType.Cell)
                {
                    LabelEx.SetLineBreakMode(text, WordWrap ? LineBreakModeEx.WordWrap : LineBreakModeEx.NoWrap);
                    LabelEx.SetAlignments(text, cellType == GridCellType.ColumnHeader ? this.HeaderHorizontalAlignment : this.HorizontalAlignment, VerticalAlignmentEx.Center);
                    if (Foreground.IsDefaultBrush() == false)
                    {
                        LabelEx.SetForeground(text, Foreground);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a cell's content from its parent, and clears its binding.
        /// </summary>
        /// <param name="cellContent">The cell content to unbind.</param>
        /// <param name="cellType">The cell type.</param>
        /// <param name="row">The row containing the cell.</param>
        protected internal virtual void UnbindCellContent(FrameworkElement cellContent, GridCellType cellType, GridRow row) 
		{
            if (cellType == GridCellType.ColumnHeader)
            {
                if (cellContent is GridColumnHeaderCell headerCell)
                {
                    headerCell.OutlineTapped -= OnOutlineTapped;
                    headerCell.IsOptionsDropDownOpenChanged -= OnOptionsDropDownOpenChanged;
                }
            }
            if (cellType == GridCellType.Cell && CellTemplate != null && cellContent != null)
            {
                cellContent.SetDataContext(null);
                return;
            }
            if (cellContent is C1CheckBox checkbox)
            {
                checkbox.RemoveCheckedListener(OnCheckBoxChecked);
            }
            if(cellContent is TextBlock text)
            {
                if (cellType == GridCellType.ColumnHeader)
                {
                    if(HeaderForeground.IsDefaultBrush() == false)
                    {
                        LabelEx.SetForeground(text, null);
                    }
                }
                else if(cellType == GridCellType.Cell)
                {
                    if (Foreground.IsDefaultBrush() == false)
                    {
                        LabelEx.SetForeground(text, null);
                    }
                }
            }
        }

		/// <summary>
		/// The checkbox starts a real edit so the change goes through the grid's editing pipeline.
		/// If editing cannot start, the checkbox is reset to the stored cell value.
		/// </summary>
		private async void OnCheckBoxChecked(object sender, RoutedEventArgs e)
		{
			var checkbox = sender as C1CheckBox;
			var isChecked = checkbox.IsChecked;

			var row = (GridRow)checkbox.Tag;
            if(!await TryApplyCheckBoxValue(isChecked, row))
			{
                var value = (bool?)Grid.GetCellValue(row.Type.Create(Type), new GridCellRange(row.Index, Index));
                checkbox.IsChecked = value;
			}
        }

		private async Task<bool> TryApplyCheckBoxValue(bool? isChecked, GridRow row)
		{
            this.Grid.Select(row.Index, Index);
            if (await Grid.StartEditingAsync(row, this))
			{
				if (Grid.ActiveEditor is C1CheckBox checkbox)
				{
					checkbox.IsChecked = isChecked;
				}
				return true;
			}
            return false;
        }

        private void OnOutlineTapped(object sender, GridOutlineEventArgs e)
        {
            Grid.CollapseGroups(e.Level);
        }

        /// <summary>
        /// Determines whether the user can edit the cell by double-clicking it or pressing F2. Empty rows are never editable.
        /// </summary>
        /// <param name="row">The row to test for editing.</param>
        /// <returns>Whether the row can be edited.</returns>
        protected internal virtual bool AllowEditing(GridRow row)
		{
			if (IsReadOnly)
			{
				return false;
			}

			// A bound row needs a writable resolved property. An unbound row (null DataItem)
			// stores its value in UnboundValues, so it is editable unless the column is read-only.
			if (row.DataItem != null)
			{
				return PropertyInfo?.CanWrite ?? false;
			}
			return true;
		}

		/// <summary>
		/// Creates a control used to edit cell values.
		/// </summary>
		/// <param name="row">The row containing the cell.</param>
		/// <returns>The cell editor, or null of there is an editor associated with this column.</returns>
		protected internal virtual FrameworkElement CreateCellEditor(GridRow row)
		{
			var item = row.DataItem;
			if (CellEditingTemplate != null)
			{
				var ce = CellEditingTemplate.CreateContent() as FrameworkElement;
				ce.SetDataContext(item);
				return ce;
			}

			if (this.DataType.GetNonNullableType() == typeof(bool))
			{
				var checkbox = new C1CheckBox();
				checkbox.MinWidth = 20;
				checkbox.Width = 20;
				checkbox.Margin = new Thickness(6, 0, 6, 0);
				checkbox.HorizontalAlignment = HorizontalAlignment.Center;
				checkbox.HorizontalContentAlignment = HorizontalAlignment.Center;
				checkbox.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
				checkbox.IsThreeState = DataType.IsNullableType();
				checkbox.IsChecked = this.Grid.GetCellDisplayValue<bool?>(GridCellType.Cell, row, this);
				return checkbox;
			}

			// The combo box lists display values in the data map's order, so the selected index
			// lines up with KeyValues. A value missing from the keys gives index -1, meaning no
			// selection.
			if (DataMap != null)
			{
				var keys = DataMap.KeyValues;
				var displayValues = DataMap.DisplayValues;
				var currentValue = this.Grid[row, this];
				var selectedIndex = keys.IndexOf(currentValue);

				var picker = new C1ComboBox();
				picker.SetBackground(this.Grid.EditorBackground);
				picker.SetForeground(this.Grid.EditorForeground);
				foreach(var v in displayValues)
				{
					picker.Items.Add(v);
				}
				picker.SelectedIndex = selectedIndex;

				picker.HorizontalAlignment = HorizontalAlignment.Stretch;
				picker.VerticalContentAlignment = VerticalAlignment.Center;
				picker.BorderThickness = ThicknessEx.Create(0);
				picker.CornerRadius = CornerRadiusEx.Create(0);
				// The popup style is applied and the drop-down opened only after load, because the
				// popup needs the control in the visual tree.
				picker.Loaded += (object s, RoutedEventArgs e) => {
					if (this.Grid.PopupStyle != null)
					{
						picker.PopupStyle = this.Grid.PopupStyle;
					}
					else
					{
						picker.ClearValue(C1ComboBox.PopupStyleProperty);
					}
					picker.IsDropDownOpen = true;
				};
				return picker;
			}
			var editor = new C1TextBox();
			editor.SetTextAlignment(HorizontalAlignmentEx.ToTextAlignment(this.HorizontalAlignment));
			editor.Padding = this.Grid.CellPadding;
			editor.Background = this.Grid.EditorBackground ?? this.Grid.Theme.EditorBackgroundBrush;
			editor.Foreground = this.Grid.EditorForeground ?? this.Grid.Theme.EditorForegroundBrush;
			editor.CornerRadius = CornerRadiusEx.Create(0);
			editor.BorderThickness = ThicknessEx.Create(0);
			// The input scope is copied before it is assigned, so the instance shared as the
			// static default is not handed to each editor.
			editor.InputScope = InputType.Copy();
			editor.BorderThickness = new Thickness(0);
			editor.Text = this.Grid.GetCellDisplayValue<string>(GridCellType.Cell, row, this)?.ToString() ?? "";
			return editor;
		}

		/// <summary>
		/// Gets the new value of a cell after editing is complete.
		/// </summary>
		/// <remarks>Custom column types that do not need custom editing should still work since a FlexGrid is
		/// usually bound to an IEnumerable list (of custom objects) which are used to automatically generate
		/// columns, which generally are represented as string, double, bool columns. Only columns with
		/// discrete type-editors are recorded as string type columns.
		/// </remarks>
		/// <param name="row">The row of the cell where editing is to end.</param>
		/// <param name="editor">The UI editor to retrieve the value.</param>
		/// <returns></returns>
		protected internal virtual object GetEditorValue(GridRow row, FrameworkElement editor)
		{
			if (editor is C1CheckBox)
			{
				return (editor as C1CheckBox).IsChecked;
			}
			if(this.DataMap != null)
			{
				var keys = this.DataMap.KeyValues;
				// A data map editor is always the combo box built in CreateCellEditor. Selected
				// index -1 means nothing was picked, and it maps to null.
				var selectedIndex = (editor as C1ComboBox).SelectedIndex;
				if (selectedIndex < 0)
				{
					return null;
				}
				return keys[selectedIndex];
			} else if(editor is C1TextBox)
			{
				return (editor as C1TextBox).GetText();
			}


			return null;
		}

		/// <summary>
		/// Editors from a CellEditingTemplate bind their own data context, so nothing is written
		/// back here. Errors while writing the value are swallowed, which means the cell keeps its
		/// old value.
		/// </summary>
		protected internal virtual void OnEditEnded(GridCellRange range, GridRow row, FrameworkElement editor, bool editCancelled)
		{
			if (CellEditingTemplate != null)
			{
				return;
			}
			if (!editCancelled)
			{
				try
				{
					var value = row.GetEditorValue(this, editor);
					Grid.SetCellValue(GridCellType.Cell, range, value);
				} catch {
				}
			}
		}

		/// <summary>
		/// Returns the UI data of a cell in this column. If the <see cref="FlexGridBase.DataCollection"/> 
		/// of the <see cref="FlexGridBase"/> parent is empty, the method should simulate a data 
		/// value and return it for design-time support. 
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The row containing the cell.</param>
		/// <returns>An object containing the cell data.</returns>
		public virtual object GetCellValue(GridCellType cellType, GridRow row)
		{
			// Design time always shows generated values. An item-backed cell reads from the item.
			// Otherwise the row's unbound value is used, and a header falls back to ActualHeader
			// when that is not empty.
			if (cellType == GridCellType.Cell)
			{
                if (Grid.IsDesignTime)
                {
                    return GetDesignTimeValue(row);
                }
                var item = row.DataItem;
                if (item != null)
                {
                    return GetCellValue(item);
                }
            }
			
			if(row.UnboundValues.TryGetValue(this,out var v))
			{
				return v;
			}
			else if (cellType == GridCellType.ColumnHeader)
			{
                if(ActualHeader?.Length > 0)
                {
					return ActualHeader;
                }
            }
			return null;
		}

		public virtual T GetCellDisplayValue<T>(GridCellType cellType, GridRow row)
		{
			var value = this.GetCellValue(cellType, row);
			if(cellType == GridCellType.Cell)
			{
				return GetCellDisplayValue<T>(value, this.DataMap, this.ValueConverter, this.ActualFormat);
			}
			else 
			{
				try 
				{ 
					return value.Convert<T>();
				}
				catch
				{
					return default(T);
				}
			}
		}

		public virtual string GetCellText(GridCellType cellType, GridRow row)
		{
			return this.Grid.GetCellDisplayValue<string>(cellType, row, this) ?? "";
		}

		internal string GetCellDisplayValue(object value)
		{
			return GetCellDisplayValue<string>(value, this.DataMap, this.ValueConverter, this.ActualFormat);
		}

		internal virtual string ActualFormat => Format ?? "";

		/// <summary>
		/// The data map is applied first, then the converter with the format as its parameter, then
		/// conversion to T. Any failure yields default(T) instead of an exception during rendering.
		/// </summary>
		private static T GetCellDisplayValue<T>(object value, GridDataMap dataMap, IValueConverter valueConverter, string format)
		{
			try
			{
				if (dataMap != null)
				{
					value = dataMap.GetDisplayValue(value);
				}

				if (valueConverter != null)
				{
					return valueConverter.Convert(value, typeof(T), format, null).Convert<T>(format);
				}

				return value.Convert<T>(format);
			}
			catch { return default(T); }

		}

		/// <summary>
		/// In a method called to set the value of a cell, any custom logic such as error checking should go in this method 
		/// when validation fails, by throwing a <see cref="GridValidationException"/>.
		/// </summary>
		/// <param name="cellType">The cell type.</param>
		/// <param name="row">The current row.</param>
		/// <param name="value">The value to set.</param>
		public virtual void SetCellValue(GridCellType cellType, GridRow row, object value)
		{
			// Rows without a data item keep the value in the row's unbound store, keyed by this
			// column.
			if (cellType == GridCellType.Cell)
			{
				var item = row.DataItem;
				if (item != null)
				{
					SetCellValue(item, value);
					return;
				}
			} 
			var unboundValues = row.UnboundValues;
			if (unboundValues != null)
			{
				unboundValues[this] = value;
			}
		}

		/// <summary>
		/// Returns the underlying data of a cell in this column.
		/// </summary>
		/// <param name="dataItem">Each item in the <see cref="FlexGridBase.ItemsSource"/> enumeration.</param>
		/// <returns>The value of the cell.</returns>
		public object GetCellValue(object dataItem)
		{
			CacheDataType();
			if (_valueGetter != null)
			{
				return _valueGetter(dataItem);
			}

			return dataItem.GetPropertyValue<object>(Binding, null, null, null);
		}

		/// <summary>
		/// In a method called to set the value of a cell, any custom logic such as error checking should go in this method 
		/// when validation fails, by throwing a <see cref="GridValidationException"/>.
		/// </summary>
		/// <param name="dataItem">Each item in the <see cref="FlexGridBase.ItemsSource"/> enumeration.</param>
		/// <param name="value">The value to set.</param>
		public void SetCellValue(object dataItem, object value)
		{
			CacheDataType();
			if (dataItem != null)
			{
				if (this.DataMap != null)
				{
					// Editors and pickers work with display values, so the data map translates the
					// value back to its key before it is stored.
					value = this.DataMap.GetKeyValue(value);
				}

				if (_valueSetter != null)
				{
					// The compiled setter takes the exact property type, so a value of another
					// type is converted first. The converter's ConvertBack is used when one is
					// set, otherwise a plain type conversion. A null value has a null GetType(),
					// so null is converted as well.
					if(_dataType != value?.GetType())
					{
						if (ValueConverter != null)
						{
							value = ValueConverter.ConvertBack(value, _dataType, null, null);
						} 
						else
						{
							value = value.Convert(_dataType);
						}
					}

					_valueSetter(dataItem, value);
				}
				else
				{
					dataItem.SetPropertyValue(Binding, value, this.ValueConverter);
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="System.ComponentModel.DataAnnotations.DisplayAttribute"/> name for this <see cref="Binding"/> falling back to
		/// splitting words such as '<c>BindingPath</c>' to '<c>"Binding Path"</c>'.
		/// </summary>
		public string ActualHeader
		{
			// Header resolution order: explicit Header, then the DisplayAttribute name on the
			// resolved property, then the binding path split at camel-case boundaries. An empty
			// string counts as an explicit header.
			get
			{
				var header = this.Header;
				if(header == null)
				{
					header = (PropertyInfo as MemberInfo)?.GetCustomAttribute<DisplayAttribute>()?.GetName();
					if (header == null)
					{
						header = this.Binding.SplitCamel();
					}
				}
				return header;
			}
		}

		internal bool ActualAllowResizing => CellFactory.CanSetColumnWidth(Type, Index);
		internal bool ActualAllowDragging => (this.Grid.AllowDragging & GridAllowDragging.Columns) == GridAllowDragging.Columns && AllowDragging;
		internal string ActualSortMemberPath => !string.IsNullOrWhiteSpace(SortMemberPath) ? SortMemberPath : Binding;
		internal bool ActualAllowSorting => AllowSorting && this.Grid.AllowSorting && SortDataCollection.CanSort(ActualSortMemberPath);
		internal string ActualFilterMemberPath => !string.IsNullOrWhiteSpace(FilterMemberPath) ? FilterMemberPath : Binding;
		internal string ActualGroupMemberPath => !string.IsNullOrWhiteSpace(GroupMemberPath) ? GroupMemberPath : Binding;
		internal bool ActualAllowFiltering => AllowFiltering && this.Grid.AllowFiltering && FilterDataCollection.CanFilter(null);
		internal bool ActualAllowGrouping => AllowGrouping && this.Grid.AllowGrouping && GroupDataCollection.CanGroup(ActualGroupMemberPath);

		/// <summary>
		/// NaN fails the &gt;= 0 test, so the default NaN, or any negative value, falls back to the
		/// collection-wide limit.
		/// </summary>
		internal double ActualMinWidth => MinWidth >= 0 ? MinWidth : Columns.ActualMinWidth;
		internal double ActualMaxWidth => MaxWidth >= 0 ? MaxWidth : Columns.ActualMaxWidth;
		internal virtual GridLength ActualDefaultWidth => GridLengthEx.Cascade(() => Width, () => Columns.ActualDefaultSize);
		internal bool ActualIsReadOnly => IsReadOnly || this.Grid.IsReadOnly;

        /// <summary>
        /// Gets the actual rendering width of the column.
        /// </summary>
        public double ActualWidth => this.Grid == null ? 0d : this.Grid.GetColumnRenderWidth(Type, Index);

        /// <summary>
        /// Refreshes entire column and its contents.
        /// </summary>
        public void Refresh()
		{
			this.Grid?.Refresh(null, new GridCellRange(-1, Index));
		}

		public void Refresh(GridRowColType rowType, int row = -1) 
		{
			this.Grid?.Refresh(rowType.Create(Type), new GridCellRange(row, Index));
		}

		private void CacheDataType()
		{
			if (_dataType == null)
			{
				// Note: When bound to BindingList, it does not raise change events if IsAutoGenerated
				// is not set. It fails when we try to get the Type and property information.
				// It works properly when IsAutoGenerated is set.
				if (string.IsNullOrWhiteSpace(Binding) && !IsAutoGenerated)
				{
					this._dataType = typeof(object);
					this._valueGetter = (object o) => o;
					this._valueSetter = (object o, object value) => { };
				}
				else if (this.Grid?.DataCollection is IDataCollection<object> directDataCollection)
				{
					try
					{
						var dataItemType = directDataCollection.GetItemType();
						var parameterExpression = Expression.Parameter(typeof(object), "dataItem");
						var castedParameterExpression = Expression.Convert(parameterExpression, dataItemType);
						var propertyExpression = castedParameterExpression.GetPropertyPathExpression(Binding, true);
						this._dataType = propertyExpression.Type;

						// The getter wraps the property path in a try/catch that yields null. A
						// broken intermediate object in the path, or a throwing property, then
						// shows as an empty cell instead of failing the render.
						Expression<Func<object, object>> getterInvoker = Expression.Lambda<Func<object, object>>(
							Expression.TryCatch(
								Expression.Convert(propertyExpression, typeof(object)),
								Expression.Catch(
									typeof(Exception),
									Expression.Constant(null)
								)
							),
							parameterExpression
						);
						this._valueGetter = getterInvoker.Compile();

						var valueParameterExpression = Expression.Parameter(typeof(object), "value");
						// The setter can be null for paths that cannot be written. SetCellValue
						// then falls back to SetPropertyValue on the binding path.
						var propertySetterExpression = castedParameterExpression.GetPropertyPathSetterExpression(Binding, valueParameterExpression);

						if (propertySetterExpression != null)
						{
							Expression<Action<object, object>> setterInvoker = Expression.Lambda<Action<object, object>>(
								propertySetterExpression,
								parameterExpression,
								valueParameterExpression
							);
							this._valueSetter = setterInvoker.Compile();
						}
					}
					catch
					{
						// Any failure leaves the column in a consistent state: object type, a
						// getter that returns null and a setter that does nothing. Fields that
						// were already built before the exception are kept. Because _dataType is
						// no longer null, the build is not retried until the data type is
						// invalidated.
						if (_dataType == null)
						{
							_dataType = typeof(object);
						}

						if (_valueGetter == null)
						{
							_valueGetter = o => null;
						}

						if (_valueSetter == null)
						{
							_valueSetter = (o, value) => { };
						}
					}
				}
			}
		}

		protected static Func<object, object> CreateBindingFunction(Type itemType, string bindingPath)
		{
			return ExpressionEx.CreateBindingFunction(itemType, bindingPath);
		}

		/// <summary>
		/// Clears everything derived from the binding path, including the scoped sort, filter and
		/// group collections. Those were built over the old path, so they are disposed here and
		/// rebuilt lazily on next access.
		/// </summary>
		internal void InvalidateDataType()
		{
			_dataType = null;
			_propertyInfo = null;
			_valueGetter = null;
			_valueSetter = null;

			_filterDataCollection?.Dispose();
			_sortDataCollection?.Dispose();
			_groupDataCollection?.Dispose();

			_filterDataCollection = null;
			_sortDataCollection = null;
			_groupDataCollection = null;

			OnPropertyChanged(nameof(DataType));
		}

		/// <summary>
		/// Columns placed in the grid's row header collection render as header cells rather than
		/// data cells.
		/// </summary>
		private bool IsHeader => Columns == this.Grid.RowHeaderColumns;

		/// <summary>
		/// Assign to <see cref="RowCol.Type"/>.
		/// </summary>
		internal GridRowColType Type => IsHeader ? GridRowColType.Header : GridRowColType.Cell;

		private void OnIsVisibleChanging()
		{
			this.Grid?.TopCellFactory.OnColumnsChanging(GridCellFactoryNotifyChange.CreateVisibilityChange(Type, Index, count: 1, isVisible: !IsVisible, this.Columns.AnimationsEnabled));
			OnPropertyChanging(nameof(IsVisible));
		}

		private void OnIsVisibleChanged()
		{
			this.Grid?.TopCellFactory.OnColumnsChanged(GridCellFactoryNotifyChange.CreateVisibilityChange(Type, Index, count: 1, isVisible: IsVisible, this.Columns.AnimationsEnabled));
			OnPropertyChanged(nameof(IsVisible));
		}

		/// <summary>
		/// Gets a sort data collection that is a scoped view of the grid's source collection.
		/// </summary>
		internal IDataCollection<object> SortDataCollection
		{
			get
			{
				if (_sortDataCollection == null)
				{
					_sortDataCollection = new C1ScopedDataCollection<object>(this.Grid.DataCollection, ActualSortMemberPath);
				}
				return _sortDataCollection;
			}
		}

		/// <summary>
		/// Gets a filter data collection that is a scoped view of the grid's source collection.
		/// </summary>
		internal IDataCollection<object> FilterDataCollection
		{
			get
			{
				if (_filterDataCollection == null)
				{
					_filterDataCollection = new C1ScopedDataCollection<object>(this.Grid.DataCollection, ActualFilterMemberPath);
				}
				return _filterDataCollection;
			}
		}

		/// <summary>
		/// Gets a group data collection that is a scoped view of the grid's source collection.
		/// </summary>
		internal IDataCollection<object> GroupDataCollection
		{
			get
			{
				if (_groupDataCollection == null)
				{
					_groupDataCollection = new C1ScopedDataCollection<object>(this.Grid.DataCollection, ActualGroupMemberPath);
				}
				return _groupDataCollection;
			}
		}

		/// <summary>
		/// Order of precedence is the column's own setting, then the grid's setting, then a
		/// computed default. The computed default is MouseOver, Collapsed when there is nothing to
		/// show in the menu, or Visible while this column has an active filter and ShowFilter is
		/// on.
		/// </summary>
		private GridColumnOptionsMenuVisibility ActualOptionsMenuVisibility
		{
			get
			{
				var c = GridColumnOptionsMenuVisibility.MouseOver;
				if (this.OptionsMenuVisibility == null)
				{
					// Reaching this branch also requires Grid to be non-null, because
					// Grid.ShowFilter is dereferenced below without a null check.
					if (this.Grid?.ColumnOptionsMenuVisibility == null)
					{
						// if there are no options to display, menu is collapsed
						if (this.IsOptionsMenuVisible() == false)
						{
							c = GridColumnOptionsMenuVisibility.Collapsed;
						}
						// if show filter is set and this column's filter is used, menu always visible;
						else if (this.Grid.ShowFilter && FilterDataCollection.GetFilterExpression() != null)
						{
							c = GridColumnOptionsMenuVisibility.Visible;
						}
					}
					else
					{
						return this.Grid.ColumnOptionsMenuVisibility.GetValueOrDefault();
					}
				}
				else
				{
					return this.OptionsMenuVisibility.GetValueOrDefault();
				}
				return c;
			}
		}

		#endregion Internal API

		#region Editing API

		/// <summary>
		/// Gets or sets a value that creates a dummy value to be shown in the grid when the data includes everything that is needed to show a value
		/// but for whatever reason a value is not created; usually causing an empty grid design time experience.
		/// </summary>
		/// <param name="row">The row to get or simulate a value from.</param>
		/// <returns>A display-worthy value.</returns>
		protected virtual object GetDesignTimeValue(GridRow row)
		{
			return DesignTimeEx.GetRandomString();
		}

		/// <summary>
		/// Gets or sets a value that particles which aggregate to use to summarize the column data.
		/// </summary>
		/// <remarks>This property is shorthand for managing the <see cref="AggregateFunctions"/> collection.</remarks>
		public GridAggregate Aggregate
		{
			get => AggregateFunctions.FirstOrDefault()?.Aggregate ?? GridAggregate.None;
			set
			{
				// The setter replaces every aggregate with a single one. The getter reports only
				// the first.
				AggregateFunctions.Clear();
				AggregateFunctions.Add(new GridAggregateFunction()
				{
					Aggregate = value
				});
			}
		}
		private void OnAggregateFunctionsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.Grid?.Refresh(null, new GridCellRange(-1, Index));
		}

		#endregion Aggregate API

		#region Options
		/// <summary>
		/// Occurs after creating the <see cref="C1DataFilter"/> or the loading of the frozen values of a 
		/// <see cref="GridColumnFilterLoadingEventArgs"/> object.
		/// </summary>
		public event EventHandler<GridColumnFilterLoadingEventArgs> FilterLoading;

		/// <summary>
		/// Occurs after creating the <see cref="C1MenuList"/> or the loading of the frozen values of a 
		/// <see cref="GridColumnOptionsLoadingEventArgs"/> object.
		/// </summary>
		public event EventHandler<GridColumnOptionsLoadingEventArgs> OptionsLoading;

		protected virtual bool IsOptionsMenuVisible()
		{
			return this.ActualAllowSorting || this.ActualAllowGrouping || this.ActualAllowResizing || this.ActualAllowFiltering;
		}

		/// <summary>
		/// Runs only when the drop-down opens. Pending row edits are committed first, so sorting,
		/// grouping or filtering from the menu acts on committed data.
		/// </summary>
		private void OnOptionsDropDownOpenChanged(object sender, PropertyChangedEventArgs<bool> e)
		{
			if (e.NewValue == true)
			{
				this.Grid.FinishRowEditing(false, cancellable: true);
				var cell = sender as GridColumnHeaderCell;
				var closeAction = new Action(() =>
				{
					cell.IsOptionsDropDownOpen = false;
				});
				var args = new GridColumnOptionsLoadingEventArgs(
					cancellable: true,
					column: this,
					menuListFunc: () =>
					{
						var menu = new C1MenuList();
						PrepareOptionsMenu(menu, closeAction);
						return menu;
					},
					closeFunc: closeAction
				);
				// Reading Menu here hands the args the default menu before handlers run. The
				// content assigned afterwards is that captured menu, even if a handler replaces
				// Menu on the args.
				var menu = args.Menu;
				OptionsLoading?.Invoke(this, args);
				this.Grid.OnColumnOptionsLoading(args);
				cell.OptionsDropDownContent = menu;
			}   
		}

        protected virtual void PrepareOptionsMenu(C1MenuList optionsMenu, Action closeAction)
        {
            var iconDictionary = new ResourceDictionary()
            {
                Source = new Uri("/C1.WPF.Grid;component/themes/Icons.xaml", UriKind.Relative)
            };
            if (this.ActualAllowSorting)
            {
                if (optionsMenu.Items.Count > 0)
                {
                    optionsMenu.Items.Add(new C1MenuSeparator());
                }
                var ascSortMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.SortAscending,
                    IconTemplate = iconDictionary["SortAscendingIcon"] as C1IconTemplate,
                };
				// The menu is disabled while the async sort runs so a second click cannot start
				// another operation. The finally block re-enables it even if the sort throws. The
				// menu closes only when the sort succeeds.
				ascSortMenu.Click += async (object s, SourcedEventArgs e) =>
                {
					try
					{
						optionsMenu.IsEnabled = false;
                        await this.SortDataCollection.SortAsync(this.ActualSortMemberPath, C1.DataCollection.SortDirection.Ascending);
						closeAction();
					}
					finally
					{
						optionsMenu.IsEnabled = true;
					}
                };
                var descSortMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.SortDescending,
                    IconTemplate = iconDictionary["SortDescendingIcon"] as C1IconTemplate,
                };
                descSortMenu.Click += async (object s, SourcedEventArgs e) =>
                {
					try
					{
						optionsMenu.IsEnabled = false;
                        await this.SortDataCollection.SortAsync(this.ActualSortMemberPath, C1.DataCollection.SortDirection.Descending);
						closeAction();
					}
					finally
					{
						optionsMenu.IsEnabled = true;
					}
				};
                var removeSortMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.RemoveSort,
                    IconTemplate = C1IconTemplate.Close,
                };
                removeSortMenu.Click += async (object s, SourcedEventArgs e) =>
                {
					try
					{
						optionsMenu.IsEnabled = false;
						await this.SortDataCollection.SortAsync();
						closeAction();
					}
					finally 
					{
						optionsMenu.IsEnabled = true;
					}
				};
                // Each sort direction is disabled when it is already active, and Remove sort
                // appears only while this column is sorted.
                ascSortMenu.IsEnabled = this.SortDirection != C1.DataCollection.SortDirection.Ascending;
                descSortMenu.IsEnabled = this.SortDirection != C1.DataCollection.SortDirection.Descending;
                removeSortMenu.Visibility = this.SortDirection == null ? Visibility.Collapsed : Visibility.Visible;
                
				optionsMenu.Items.Add(ascSortMenu);
                optionsMenu.Items.Add(descSortMenu);
                optionsMenu.Items.Add(removeSortMenu);
            }

            if (this.ActualAllowGrouping)
            {
                if (optionsMenu.Items.Count > 0)
                {
                    optionsMenu.Items.Add(new C1MenuSeparator());
                }
                var groupMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.GroupByColumn,
                    IconTemplate = iconDictionary["GroupingIcon"] as C1IconTemplate
                };
                var unGroupMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.RemoveGrouping,
                    IconTemplate = C1IconTemplate.Close
                };
                groupMenu.Click += async (object s, SourcedEventArgs e) =>
                {
					try
					{
						optionsMenu.IsEnabled = false;
                        await this.GroupDataCollection.GroupAsync(this.ActualGroupMemberPath);
						closeAction();
					}
					finally
					{
						optionsMenu.IsEnabled = true;
					}
				};
                unGroupMenu.Click += async (object s, SourcedEventArgs e) =>
				{
					try
					{
						optionsMenu.IsEnabled = false;
                        await this.GroupDataCollection.GroupAsync();
						closeAction();
					}
					finally
					{
						optionsMenu.IsEnabled = true;
					}
				};
                // Group by column is enabled only while there are no group descriptions. Remove
                // grouping is shown only while there are some.
                groupMenu.IsEnabled = this.GroupDataCollection.GetGroupDescriptions().Count == 0;
                unGroupMenu.Visibility = this.GroupDataCollection.GetGroupDescriptions().Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                optionsMenu.Items.Add(groupMenu);
                optionsMenu.Items.Add(unGroupMenu);
            }

            if (this.ActualAllowResizing)
            {
                if (optionsMenu.Items.Count > 0)
                {
                    optionsMenu.Items.Add(new C1MenuSeparator());
                }
                var autoSizeColumnSubmenu = new C1MenuItem()
                {
                    Header = Resources.Resources.AutoSizeColumn,
                    IconTemplate = iconDictionary["ArrowsCollapseVerticalIcon"] as C1IconTemplate,
                };
                var setColumnToStarSizeSubmenu = new C1MenuItem()
                {
                    Header = Resources.Resources.ExpandColumn,
                    IconTemplate = iconDictionary["ArrowsExpandVerticalIcon"] as C1IconTemplate,
                };
                autoSizeColumnSubmenu.Click += (object s, SourcedEventArgs e) =>
                {
                    this.Width = GridLength.Auto;
                    closeAction();
                };
                setColumnToStarSizeSubmenu.Click += (object s, SourcedEventArgs e) =>
                {
                    this.Width = GridLengthEx.Star;
                    closeAction();
                };
                // Expanding to star size is offered only when a star column already exists or the
                // content does not overflow (ScrollableWidth below zero).
                setColumnToStarSizeSubmenu.Visibility =
                    this.Grid.Columns.Any(c => c.Width.IsStar) || this.Grid.ScrollableWidth < 0 ?
                    Visibility.Visible : Visibility.Collapsed;

                optionsMenu.Items.Add(autoSizeColumnSubmenu);
                optionsMenu.Items.Add(setColumnToStarSizeSubmenu);

                var changeColumnWidthMenu = new C1MenuItem()
                {
                    Header = Resources.Resources.ChangeColumnWidth,
                    IconTemplate = iconDictionary["ArrowsIcon"] as C1IconTemplate
                };
                var parentWindow = this.Grid.GetParents(includeSelf: true, lookOutsideVisualTree: true).OfType<Window>().FirstOrDefault();
                var root = this.Grid.GetParents(includeSelf: true, lookOutsideVisualTree: false).LastOrDefault();
                // Each width change from the editor dialog is applied live. Layout is updated
                // before scrolling, so ScrollIntoView sees the new width.
                EventHandler<PropertyChangedEventArgs<double>> ws = (s, e) =>
                {
                    this.Width = new GridLength(e.NewValue);
                    this.Grid.UpdateLayout();
                    this.Grid.ScrollIntoView(0, this.Index);
                };
                changeColumnWidthMenu.Click += (s, e) =>
                {
                    closeAction();
                    var window = new Window()
                    {
                        Title = this.ActualHeader,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ShowInTaskbar = false,
                        Owner = parentWindow,
                        WindowStyle = WindowStyle.ToolWindow,
                        ResizeMode = ResizeMode.NoResize
                    };
                    // Infinite limits are replaced for the editor's range. Example: the default
                    // MaxWidth of +Infinity becomes a 0 to 400 range when MinWidth is also unset.
                    var content = new GridColumnWidthEditor()
                    {
                        ColumnWidthLength = this.ActualWidth,
                        ColumnMinWidth = this.ActualMinWidth.IsFinite() ? this.ActualMinWidth : 0d,
                        ColumnMaxWidth = this.ActualMaxWidth.IsFinite() ? this.ActualMaxWidth : 400d
                    };
                    content.ColumnWidthLengthChanged += ws;
                    // The dialog is placed over the column header. X is the grid's screen X plus
                    // the column offset times zoom, minus the horizontal scroll. Y puts the window
                    // just above the grid. Both are clamped at zero.
                    window.SizeChanged += (c, e) =>
                    {
                        var p = root.PointToScreen(this.Grid.GetPosition(root));
                        window.Left = Math.Max(0d, (double)p.X + this.Grid.GetColumnOffset(this.Type, this.Index) * this.Grid.ZoomScale - this.Grid.HorizontalOffset);
                        window.Top = Math.Max(0d, (double)p.Y - window.ActualHeight);
                    };
                    window.Content = content;
					this.Grid.PropagatePropertiesToDialog(window);
                    window.ShowDialog();
                };
                optionsMenu.Items.Add(changeColumnWidthMenu);
            }

            if (this.ActualAllowFiltering)
            {
                var dataFilter = this.GetFilter();
                if (dataFilter.DataFilter.Filters.Count > 0)
                {
                    FocusManager.SetIsFocusScope(optionsMenu, false);
                    if (optionsMenu.Items.Count > 0)
                    {
                        optionsMenu.Items.Add(new C1MenuSeparator()); 
                    }
                    var filterMenu = new C1MenuItem()
                    {
                        Padding = ThicknessEx.Create(0),
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                        IsHighlightSupported = false
                    };
                    double maxWidth = double.IsInfinity(dataFilter.DataFilter.MaxWidth) ? 600 : dataFilter.DataFilter.MaxWidth;
                    var container = new System.Windows.Controls.Grid()
                    {
                        MaxWidth = maxWidth,
                        MaxHeight = 360
                    };
                    container.RowDefinitions.Add(new RowDefinition());
                    container.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto});
                    container.Children.Add(dataFilter.DataFilter);

                    var buttonsPanel = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };
                    System.Windows.Controls.Grid.SetRow(buttonsPanel, 1);
                    var applyButton = new C1Button()
                    {
                        Content = Resources.Resources.Apply,
                        MinWidth = 80,
                        Margin = ThicknessEx.Create(8, 0, 8, 8),
                    };
                    var clearButton = new C1Button()
                    {
                        Content = Resources.Resources.Clear,
                        MinWidth = 80,
                        Margin = ThicknessEx.Create(0, 0, 8, 8),
                    };
                    applyButton.Click += async (object s, RoutedEventArgs e) =>
                    {
                        try
                        {
                            optionsMenu.IsEnabled = false;
                            await dataFilter.DataFilter.ApplyFilterAsync();
                            closeAction();
						} 
                        finally
                        {
                            optionsMenu.IsEnabled = true;
                        }
                    };
                    clearButton.Click += async (object s, RoutedEventArgs e) =>
					{
                        try
                        {
                            optionsMenu.IsEnabled = false;
                            await this.FilterDataCollection.RemoveFilterAsync();
                            closeAction();
                        }
                        finally
                        {
                            optionsMenu.IsEnabled = true;
                        }
                    };

                    applyButton.Visibility = dataFilter.ShowApplyButton ? Visibility.Visible : Visibility.Collapsed;
                    clearButton.Visibility = dataFilter.ShowClearButton ? Visibility.Visible : Visibility.Collapsed;

                    buttonsPanel.AddChild(applyButton);
                    buttonsPanel.AddChild(clearButton);

                    container.Children.Add(buttonsPanel);
                    // The C1Button does not have a parent, so use this workaround to fit all content of group.
                    filterMenu.Header = new AutoSizeContentPresenter()
                    {
                        Content = container,
                        AutoSizeMode = AutoSizeMode.WidthAndHeight
					};
                    optionsMenu.Items.Add(filterMenu);
                    // Detaching the items source when the menu unloads keeps the filter from
                    // removing its entries one by one.
                    optionsMenu.Unloaded += (object s, RoutedEventArgs e) =>
                    {
						// The filter can contain many items, and it's slow to remove them individually
						// Therefore clearing the filter source collection here, because the filter
						// will not be used anymore
						dataFilter.DataFilter.ItemsSource = null;
					};
                }
            }
        }
		/// <summary>
		/// Creates the filter args with a lazily built C1DataFilter. Handlers may replace the
		/// filter or change the button flags. The filter auto-applies only when the Apply button is
		/// hidden.
		/// </summary>
		internal GridColumnFilterLoadingEventArgs GetFilter()
		{
			var dataFilter = new GridColumnFilterLoadingEventArgs(
				cancellable: false,
				column: this,
				dataFilterFunc: () =>
				{
					var hiddenStyle = new Style(typeof(C1.WPF.Accordion.ExpanderButton));
					hiddenStyle.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
					var expanderStyle = new Style(typeof(C1.WPF.Accordion.C1Expander));
					expanderStyle.Setters.Add(new Setter(Control.BorderThicknessProperty, ThicknessEx.Create(0)));
					expanderStyle.Setters.Add(new Setter(C1.WPF.Accordion.C1Expander.CornerRadiusProperty, CornerRadiusEx.Create(0)));
					var filter = new C1DataFilter() {
						PopupStyle = this.Grid.PopupStyle,
						ChecklistEmptyFilterBehavior = C1.WPF.DataFilter.EmptyFilterBehavior.NotEmpty,
						ItemContainerStyle = expanderStyle,
						HeaderStyle = hiddenStyle,
						IsTextSearchEnabled = true,
						BorderThickness = ThicknessEx.Create(0)
                    };

					// The filter path is read once here and reused by the auto-generating handler.
					var actualFilterMemberPath = this.ActualFilterMemberPath; // cached to prevent multiple calls to the grid's data collection enumeration
                    var newFilter = GenerateFilter(actualFilterMemberPath);

					if (newFilter != null)
					{
						filter.Filters.Add(newFilter);
					}
					// When no explicit filter exists, auto-generation is allowed but restricted to
					// the single property matching this column's filter path. Every other
					// generated filter is cancelled.
					filter.AutoGenerateFilters = filter.Filters.Count == 0;
					filter.MaxWidth = 480;
					if (filter.AutoGenerateFilters)
					{
						filter.FilterAutoGenerating += (object s, C1.WPF.DataFilter.FilterAutoGeneratingEventArgs e) =>
						{
							e.Cancel = e.Property.Name != actualFilterMemberPath;
						};
					}
					filter.ItemsSource = FilterDataCollection;
					filter.Language = Grid.Language;
					return filter;
				}
			);
			FilterLoading?.Invoke(this, dataFilter);
			this.Grid.OnColumnFilterLoading(dataFilter);
			dataFilter.DataFilter.AutoApply = !dataFilter.ShowApplyButton;
			return dataFilter;
		}

		/// <summary>
		/// Chooses a filter editor from the data map or the column's data type. Checks run in
		/// order: data map, enum, bool, string, numeric, DateTime, DateTimeOffset, DateOnly,
		/// TimeOnly, TimeSpan. Returns null for any other type, which triggers auto-generation in
		/// GetFilter.
		/// </summary>
		internal virtual Filter GenerateFilter(string actualFilterMemberPath)
		{
			if (this.DataMap != null)
			{
				var filter = new ChecklistFilter(actualFilterMemberPath, false);
                filter.ItemsSource = this.DataMap.ItemsSource;
                filter.DisplayMemberPath = this.DataMap.DisplayMemberPath;
                filter.ValueMemberPath = this.DataMap.SelectedValuePath;
                return filter;

			}
			if (DataType.IsEnum)
			{
				var filter = new ChecklistFilter(actualFilterMemberPath, false);
				filter.ItemsSource = Enum.GetValues(DataType);
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(bool))
			{
				var filter = new ThreeStateFilter();
				filter.PropertyName = actualFilterMemberPath;
				filter.IsThreeState = DataType.IsNullableType();
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(string))
			{
				// Virtualizing collections get the plain text filter. Other collections get the
				// full-text filter.
				if (FilterDataCollection.IsVirtualizing())
				{
					var filter = new TextFilter();
					filter.PropertyName = actualFilterMemberPath;
					return filter;
				}
				else
				{
					var filter = new C1.WPF.DataFilter.FullTextFilter();
					filter.PropertyName = actualFilterMemberPath;
					return filter;
				}
			}
			if (DataType.GetNonNullableType().IsNumeric())
			{
				var filter = new NumericFilter();
				filter.PropertyName = actualFilterMemberPath;
				filter.Format = Format;
				filter.Minimum = DataType.GetMinValue();
				filter.Maximum = DataType.GetMaxValue();
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(DateTime))
			{
				var filter = new DateTimeFilter();
				filter.PropertyName = actualFilterMemberPath;
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(DateTimeOffset))
			{
				var filter = new DateTimeOffsetFilter();
				filter.PropertyName = actualFilterMemberPath;
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(DateOnly))
			{
				var filter = new DateOnlyFilter();
				filter.PropertyName = actualFilterMemberPath;
				filter.Format = Format;
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(TimeOnly))
			{
				var filter = new TimeOnlyFilter();
				filter.PropertyName = actualFilterMemberPath;
				filter.Format = Format;
				return filter;
			}
			if (DataType.GetNonNullableType() == typeof(TimeSpan))
			{
				var filter = new TimeSpanFilter();
				filter.PropertyName = actualFilterMemberPath;
				return filter;
			}
			return null;
		}
		#endregion Editing API
	}
}
