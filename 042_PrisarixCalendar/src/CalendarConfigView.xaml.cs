/*
 * A settings window whose grid lets each row pick a term for the title column and a date term for
 * the date column, both offered as enum-to-name lookup lists. The constructor sets the view model
 * as DataContext and then attaches these lookups. Save first commits any cell still being edited,
 * then hands off to the view model. Closing runs the view model's closing step, and the Closed
 * event then disposes the view model and detaches bindings.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Utils;
using BaseTerm = Prisarix.Core.BaseTerm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Prisarix.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarConfigView.xaml
    /// </summary>
    public partial class CalendarConfigView : Window, IDisposable
    {
        private readonly CalendarConfigViewModel vm;
        private bool disposedValue;

        public CalendarConfigView(CalendarConfigViewModel viewModel)
        {
            // This must run before the grid columns are looked up below, because those columns are
            // created from the XAML.
            InitializeComponent();
            vm = viewModel;
            // Puts on the window's Tag the same window id that the model's dialog service carries.
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            ColumnDefinitions_Loaded();
        }

        private void ColumnDefinitions_Loaded()
        {
            var termNameDict = CreateTermNameDictDictionary();

            var enumDateDict = CreateEnumDateDictionary();

            // Each cell stores the dictionary Key, which is the enum value, and shows its Value,
            // which is the enum's name text.
            CalendarSettingItemListGrid.Columns["TitleTermName"].DataMap = new C1.WPF.Grid.GridDataMap
            {
                ItemsSource = termNameDict,
                SelectedValuePath = "Key",
                DisplayMemberPath = "Value"
            };
            CalendarSettingItemListGrid.Columns["DateTermName"].DataMap = new C1.WPF.Grid.GridDataMap
            {
                ItemsSource = enumDateDict,
                SelectedValuePath = "Key",
                DisplayMemberPath = "Value"
            };
        }

        public static Dictionary<T, string> CreateEnumDictionary<T>() where T : Enum
        {
            // Enum.GetValues orders values by their underlying number, and ToDictionary throws if
            // two names share one value.
            return Enum.GetValues(typeof(T))
                       .OfType<T>()
                       .ToDictionary(key => key, value => value.ToString());
        }

        /// <summary>
        /// The terms offered for the title column: every term name, in TermNames order.
        /// </summary>
        public static Dictionary<BaseTerm.TermNames , string> CreateTermNameDictDictionary()
        {
            return CreateEnumDictionary<BaseTerm.TermNames>();
        }

        /// <summary>
        /// The terms offered for the date column, kept apart from the title list so that the
        /// date column can only store the date fields.
        /// </summary>
        public static Dictionary<BaseTerm.TermNames , string> CreateEnumDateDictionary()
        {
            // The range test compares underlying numbers, so any member valued between Date1 and
            // Date20 is included, whatever its name.
            return CreateEnumDictionary<BaseTerm.TermNames>()
                       .Where(x => x.Key >= BaseTerm.TermNames.Date1 && x.Key <= BaseTerm.TermNames.Date20)
                       .ToDictionary(x => x.Key, x => x.Value);
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // This step must come before Save; reversing the order would leave the pending cell
            // value unsaved.
            FinishRowEditing();

            vm.Save();
        }

        // 数値などがテキストボックスに入力中の時に、保存ボタンを押したらすぐに保存されない不具合があったため、修正
        private void FinishRowEditing()
        {
            // FinishRowEditing()を「最終カーソル位置を保持する」にして実行
            CalendarSettingItemListGrid.FinishRowEditing(false, true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second call, such as Closed followed by an explicit Dispose, do
            // nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Dispose();
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
