/*
 * Holds one source column for the header selector: its column number, header text and first-row
 * preview, each raising change notification through SetField. IsUsed decides whether the column is
 * already assigned by scanning AllocationMain.Current's header field list. It compares by header
 * text when the selected setting has headers enabled, and by the column number as a string
 * otherwise. Reading IsUsed also sets Foreground to red when the column is used and black when it
 * is not. columnNoString is refreshed only in the ColumnNo setter, so ColumnNo must be assigned
 * before IsUsed can match by number.
 */
using Prisarix.Core;
using Prisarix.Core.Setting;
using System.Windows;
using System.Windows.Media;

namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// 割付データ情報
    /// </summary>
    public class HeaderSelectorItem : NotifyBase
    {
        /// <summary>
        /// 列NO
        /// </summary>
        private int _columnNo;

        /// <summary>
        /// 列NO(文字列)
        /// </summary>
        string columnNoString;

        /// <summary>
        /// 列NO
        /// </summary>
        public int ColumnNo
        {
            get { return _columnNo; }
            set
            {
                SetField(ref _columnNo, value);
                // Caches the string form for the number comparison in IsUsed; for example,
                // ColumnNo 3 is stored as "3".
                columnNoString = value.ToString();
            }
        }

        /// <summary>
        /// ヘッダー
        /// </summary>
        private string _header;

        /// <summary>
        /// ヘッダー
        /// </summary>
        public string Header
        {
            get { return _header; }
            set { SetField(ref _header, value); }
        }

        /// <summary>
        /// プレビュー(1行目)
        /// </summary>
        private string _preview;

        /// <summary>
        /// プレビュー(1行目)
        /// </summary>
        public string Preview
        {
            get { return _preview; }
            set { SetField(ref _preview, value); }
        }

        /// <summary>
        /// ヘッダーが選択済みか
        /// </summary>
        public bool IsUsed
        {
            get
            {
                var ret = false;
                // With no selected setting the loop is skipped and the result stays false, so the
                // column is drawn black.
                if (AllocationMain.Current.SelectedSetting is not null)
                {
                    // The loop stops at the first matching field, since one match is enough to
                    // mark the column used.
                    foreach (var headerField in AllocationMain.Current.AllocationHeaderFieldList)
                    {
                        // ヘッダー名を登録していたら
                        if (AllocationMain.Current.SelectedSetting.IsEnabledHeader)
                        {
                            if (headerField.IsComparedField(Header))
                            {
                                ret = true;
                                break;
                            }
                        }
                        else
                        {
                            if (headerField.IsComparedField(columnNoString))
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }

                // Because the colour is set here, Foreground only changes when something reads
                // IsUsed, and it always matches the value returned by the last read.
                Foreground = ret ? Globals.GetSolidColorBrush("#FFFF0000") : Globals.GetSolidColorBrush("#FF000000");

                return ret;
            }
        }

        /// <summary>
        /// 文字色
        /// </summary>
        private SolidColorBrush _foreground;

        /// <summary>
        /// 文字色
        /// </summary>
        public SolidColorBrush Foreground
        {
            get { return _foreground; }
            set { SetField(ref _foreground, value); }
        }
    }
}
