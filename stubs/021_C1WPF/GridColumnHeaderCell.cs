// Stand-in for C1.WPF.Grid's GridColumnHeaderCell, which no file of the grid parts holds: the
// content of a column header cell. It lays out, in a GridColumnHeaderPanel, the column's title,
// its sort icon (the ascending, descending or indeterminate icon as the column is sorted), the
// outline buttons that collapse the groups of a level, and the options button whose drop-down
// shows the options content (in the popup style given); opening or closing the drop-down and
// tapping an outline button are reported to the column.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridColumnHeaderCell : ContentControl
    {
        public static readonly DependencyProperty PopupStyleProperty = DependencyPropertyEx.Register<GridColumnHeaderCell, Style>(
            nameof(PopupStyle), null, null, (c, o, n) => c._popupBorder.Style = n);

        private readonly GridColumnHeaderPanel _panel = new GridColumnHeaderPanel();
        private readonly TextBlock _title = new TextBlock { VerticalAlignment = VerticalAlignment.Center, TextTrimming = TextTrimming.CharacterEllipsis };
        private readonly ContentPresenter _sortIcon = new ContentPresenter { VerticalAlignment = VerticalAlignment.Center };
        private readonly StackPanel _outlines = new StackPanel { Orientation = Orientation.Horizontal, VerticalAlignment = VerticalAlignment.Center };
        private readonly ToggleButton _options = new ToggleButton { Background = Brushes.Transparent, BorderThickness = new Thickness(0), VerticalAlignment = VerticalAlignment.Center, Focusable = false };
        private readonly Border _popupBorder = new Border();
        private readonly Popup _popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
        private bool _showSort;
        private SortDirection? _sortState;
        private C1IconTemplate _sortAscendingIconTemplate;
        private C1IconTemplate _sortDescendingIconTemplate;
        private C1IconTemplate _sortIndeterminateIconTemplate;
        private int _maxOutline = -1;
        private Brush _outlineColor;
        private GridColumnOptionsMenuVisibility _optionsMenuVisibility;

        public GridColumnHeaderCell()
        {
            GridColumnHeaderPanel.SetPosition(_title, GridColumnHeaderPanelPosition.Title);
            GridColumnHeaderPanel.SetPosition(_sortIcon, GridColumnHeaderPanelPosition.Sort);
            GridColumnHeaderPanel.SetPosition(_outlines, GridColumnHeaderPanelPosition.Outlines);
            GridColumnHeaderPanel.SetPosition(_options, GridColumnHeaderPanelPosition.Options);
            _panel.Children.Add(_title);
            _panel.Children.Add(_sortIcon);
            _panel.Children.Add(_outlines);
            _panel.Children.Add(_options);
            _popup.PlacementTarget = _options;
            _popup.Child = _popupBorder;
            _panel.Children.Add(_popup);
            _options.Checked += (s, e) => IsOptionsDropDownOpen = true;
            _options.Unchecked += (s, e) => IsOptionsDropDownOpen = false;
            _popup.Closed += (s, e) => IsOptionsDropDownOpen = false;
            Content = _panel;
            UpdateOptions();
        }

        /// <summary>
        /// Occurs when an outline button is tapped, with the level to collapse.
        /// </summary>
        public event EventHandler<GridOutlineEventArgs> OutlineTapped;

        /// <summary>
        /// Occurs when the options drop-down opens or closes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<bool>> IsOptionsDropDownOpenChanged;

        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public Thickness TitlePadding
        {
            get { return _title.Margin; }
            set { _title.Margin = value; }
        }

        public HorizontalAlignment TitleAlignment
        {
            get { return _panel.TitleAlignment; }
            set
            {
                _panel.TitleAlignment = value;
                _title.TextAlignment = value.ToTextAlignment();
            }
        }

        public bool WordWrap
        {
            get { return _title.TextWrapping == TextWrapping.Wrap; }
            set { _title.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        /// <summary>
        /// The brush of the line under the header.
        /// </summary>
        public Brush OutlineBorderColor
        {
            get { return BorderBrush; }
            set { BorderBrush = value; }
        }

        /// <summary>
        /// The thickness of the line under the header.
        /// </summary>
        public double OutlineBorderWidth
        {
            get { return BorderThickness.Bottom; }
            set { BorderThickness = new Thickness(0, 0, 0, value); }
        }

        public bool ShowSort
        {
            get { return _showSort; }
            set
            {
                _showSort = value;
                UpdateSortIcon();
            }
        }

        /// <summary>
        /// How the column is sorted; null when it is not.
        /// </summary>
        public SortDirection? SortState
        {
            get { return _sortState; }
            set
            {
                _sortState = value;
                UpdateSortIcon();
            }
        }

        public C1IconTemplate SortAscendingIconTemplate
        {
            get { return _sortAscendingIconTemplate; }
            set
            {
                _sortAscendingIconTemplate = value;
                UpdateSortIcon();
            }
        }

        public C1IconTemplate SortDescendingIconTemplate
        {
            get { return _sortDescendingIconTemplate; }
            set
            {
                _sortDescendingIconTemplate = value;
                UpdateSortIcon();
            }
        }

        public C1IconTemplate SortIndeterminateIconTemplate
        {
            get { return _sortIndeterminateIconTemplate; }
            set
            {
                _sortIndeterminateIconTemplate = value;
                UpdateSortIcon();
            }
        }

        public GridSortIconPosition SortIconPosition
        {
            get { return _panel.SortIconPosition; }
            set { _panel.SortIconPosition = value; }
        }

        public C1IconTemplate OptionsIconTemplate
        {
            get { return _options.ContentTemplate as C1IconTemplate; }
            set { _options.ContentTemplate = value; }
        }

        public GridColumnOptionsMenuVisibility OptionsMenuVisibility
        {
            get { return _optionsMenuVisibility; }
            set
            {
                _optionsMenuVisibility = value;
                UpdateOptions();
            }
        }

        /// <summary>
        /// The brush of the outline buttons.
        /// </summary>
        public Brush OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                UpdateOutlines();
            }
        }

        /// <summary>
        /// How many outline buttons the header shows; none when negative.
        /// </summary>
        public int MaxOutline
        {
            get { return _maxOutline; }
            set
            {
                _maxOutline = value;
                UpdateOutlines();
            }
        }

        public bool IsOptionsDropDownOpen
        {
            get { return _popup.IsOpen; }
            set
            {
                if (_popup.IsOpen == value)
                    return;
                _popup.IsOpen = value;
                _options.IsChecked = value;
                IsOptionsDropDownOpenChanged?.Invoke(this, new PropertyChangedEventArgs<bool> { OldValue = !value, NewValue = value });
            }
        }

        /// <summary>
        /// What the options drop-down shows.
        /// </summary>
        public object OptionsDropDownContent
        {
            get { return _popupBorder.Child; }
            set { _popupBorder.Child = value as UIElement ?? (value == null ? null : new ContentPresenter { Content = value }); }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            UpdateOptions();
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            UpdateOptions();
        }

        private void UpdateSortIcon()
        {
            var template = !ShowSort ? null
                : SortState == SortDirection.Ascending ? SortAscendingIconTemplate ?? C1IconTemplate.ArrowUp
                : SortState == SortDirection.Descending ? SortDescendingIconTemplate ?? C1IconTemplate.ArrowDown
                : SortIndeterminateIconTemplate;
            _sortIcon.ContentTemplate = template;
            _sortIcon.Visibility = template != null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateOptions()
        {
            bool visible = OptionsMenuVisibility == GridColumnOptionsMenuVisibility.Visible
                || OptionsMenuVisibility == GridColumnOptionsMenuVisibility.MouseOver && (IsMouseOver || IsOptionsDropDownOpen);
            _options.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateOutlines()
        {
            _outlines.Children.Clear();
            for (int level = 0; level < MaxOutline; level++)
            {
                var button = new Button
                {
                    Content = (level + 1).ToString(),
                    Foreground = OutlineColor,
                    Background = Brushes.Transparent,
                    BorderThickness = new Thickness(0),
                    Padding = new Thickness(2, 0, 2, 0),
                    Focusable = false,
                    Tag = level
                };
                button.Click += (s, e) => OutlineTapped?.Invoke(this, new GridOutlineEventArgs((int)((Button)s).Tag));
                _outlines.Children.Add(button);
            }
            _outlines.Visibility = MaxOutline > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
