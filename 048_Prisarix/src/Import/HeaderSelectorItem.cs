/*
 * Represents one source column offered for assignment, with its number, header text and a preview
 * value. IsUsed checks the shared allocation model to see whether this column is already assigned.
 * As a side effect, it recolors the item red or black.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Prisarix.Import
{
    public class HeaderSelectorItem : INotifyPropertyChanged
    {
        private int _columnNo;
        private string columnNoString;
        private string _header;
        private string _preview;
        private SolidColorBrush _foreground;
        /// <summary>
        /// The cached text is refreshed on each set, so column 3 becomes "3"; IsUsed compares this
        /// text when the setting has no header row.
        /// </summary>
        public int ColumnNo { get => _columnNo; set { this.SetField(ref _columnNo, value); this.columnNoString = value.ToString(); } }
        public string Header { get => _header; set => this.SetField(ref _header, value); }
        public string Preview { get => _preview; set => this.SetField(ref _preview, value); }

        public bool IsUsed
        {
            get
            {
                bool res = false;

                foreach (var item in AllocationMain.Current.AllocationHeaderFieldList)
                {
                    // The header-row flag of the selected setting picks the comparison: header
                    // text when present, the column number string otherwise. An empty field list
                    // yields false.
                    if (AllocationMain.Current.SelectedSetting.IsAvailableHeader)
                    {
                        if (!item.IsComparedField(this.Header))
                        {
                            continue;
                        }

                        res = true;
                        break;
                    }
                    else
                    {
                        if (item.IsComparedField(this.columnNoString))
                        {
                            res = true;
                            break;
                        }
                    }
                }
                // A new brush is created on each read, and brushes compare by reference, so
                // Foreground raises PropertyChanged every time IsUsed is evaluated.
                this.Foreground = res ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.Black);
                return res;
            }
        }

        public SolidColorBrush Foreground
        {
            get => this._foreground;
            set => this.SetField(ref this._foreground, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }
    }

}
