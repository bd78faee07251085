/*
 * Model behind the bulk-update window, which writes one value of one term into every record
 * checked in a grid. Every property raises change notifications through SetField, so the view
 * model can mirror it. The constructor fills TermList with the non-system terms of the grid's info
 * type and takes the target table from the grid model. SetExpressionCategoryList loads the
 * category choices when a category term is picked. ExecuteUpdate reads only the parameter field
 * that matches the selected term's type, turns it into one boxed value and passes it with the term
 * to BulkUpdateManager. For a category term, ParameterCategoryTerm must be set before
 * ExecuteUpdate runs, and SetExpressionCategoryList sets it to the first category.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;

namespace Prisarix.Import.BulkUpdate
{
    public class BulkUpdateMain : NotifyBase, IDisposable
    {
        private IInfoGridModel _infoGridModel;
        /// <summary>
        /// The grid whose checked rows get updated; its Type picks the terms offered and its Table
        /// seeds SelectedTargetTable.
        /// </summary>
        public IInfoGridModel InfoGridModel
        {
            get => _infoGridModel;
            set => SetField(ref _infoGridModel, value);
        }

        private Core.Entity.Table _selectedTargetTable;
        public Core.Entity.Table SelectedTargetTable
        {
            get => _selectedTargetTable;
            set => SetField(ref _selectedTargetTable, value);
        }

        private string _status;
        public string Status
        {
            get => _status;
            set => SetField(ref _status, value);
        }
        private Term _selectedTerm;
        /// <summary>
        /// Decides which parameter field ExecuteUpdate reads; while it is null, ExecuteUpdate does
        /// nothing.
        /// </summary>
        public Term SelectedTerm
        {
            get => _selectedTerm;
            set => SetField(ref _selectedTerm, value);
        }
        private Category _parameterCategoryTerm;
        public Category ParameterCategoryTerm
        {
            get => _parameterCategoryTerm;
            set => SetField(ref _parameterCategoryTerm, value);
        }
        private DateTime? _parameterDatePicked;
        public DateTime? ParameterDatePicked
        {
            get => _parameterDatePicked;
            set => SetField(ref _parameterDatePicked, value);
        }
        private TimeSpan? _parameterTimeSpan;
        public TimeSpan? ParameterTimeSpan
        {
            get => _parameterTimeSpan;
            set => SetField(ref _parameterTimeSpan, value);
        }
        private string _parameterText;
        public string ParameterText
        {
            get => _parameterText;
            set => SetField(ref _parameterText, value);
        }
        private decimal? _parameterNumber;
        public decimal? ParameterNumber
        {
            get => _parameterNumber;
            set => SetField(ref _parameterNumber, value);
        }
        private string _parameterCheckBox;
        /// <summary>
        /// Holds text, not a bool: only the exact string "チェックする" yields true, and any other value,
        /// null included, yields false.
        /// </summary>
        public string ParameterCheckBox
        {
            get => _parameterCheckBox;
            set => SetField(ref _parameterCheckBox, value);
        }

        /// <summary>
        /// Filled once in the constructor and not refreshed afterwards.
        /// </summary>
        public ObservableCollection<Term> TermList { get; set; } = new ObservableCollection<Term>();

        /// <summary>
        /// Cleared and refilled by SetExpressionCategoryList each time it runs.
        /// </summary>
        public ObservableCollection<Category> ExpressionCategoryList { get; set; } = new ObservableCollection<Category>();

        public IDialogService DialogService { get; set; }

        public BulkUpdateMain(IInfoGridModel infoGridModel)
        {
            // Resolved from the container rather than passed in; both views read its WindowGuid.
            this.DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            InfoGridModel = infoGridModel;
            Status = "";

            var termListDict = TermMain.Instance.TermListOfEnabledTypeDict;
            TermList.Clear();

            // The dictionary is indexed by the grid's info type cast to int.
            foreach (Term term in termListDict[(int)InfoGridModel.Type])
            {
                // System terms are left out, so they can never be chosen as the update target.
                if (term.IsSystem == false)
                {
                    TermList.Add(term);
                }
            }

            SelectedTargetTable = InfoGridModel.Table;
        }

        public void ExecuteUpdate()
        {
            if (SelectedTerm == null)
            {
                return;
            }

            // Stays null for Int, Decimal, Date and Time when their input is empty, and for any
            // term type the switch does not list; the manager then writes null to each record.
            // Text never stays null, because null text becomes "".
            object para = null;

            switch (SelectedTerm.TermType)
            {
                case TermTypes.Text:
                    para = this.ParameterText ?? "";
                    break;
                case TermTypes.Int:
                    if (this.ParameterNumber != null)
                    {
                        // Explicit decimal-to-int conversion truncates toward zero, so 3.9 becomes
                        // 3 and -3.9 becomes -3; a value outside the Int32 range throws
                        // OverflowException.
                        para = (int?)this.ParameterNumber;
                    }
                    break;
                case TermTypes.Decimal:
                    if (this.ParameterNumber != null)
                    {
                        para = this.ParameterNumber;
                    }
                    break;
                case TermTypes.Check:
                    if (this.ParameterCheckBox == "チェックする")
                    {
                        para = true;
                    }
                    else
                    {
                        para = false;
                    }
                    break;
                case TermTypes.Category:
                    // Stores the category's Id, not the Category object.
                    para = this.ParameterCategoryTerm.Id;
                    break;
                case TermTypes.Date:
                    if (this.ParameterDatePicked != null)
                    {
                        para = this.ParameterDatePicked;
                    }
                    break;
                case TermTypes.Time:
                    if (this.ParameterTimeSpan != null)
                    {
                        para = this.ParameterTimeSpan;
                    }
                    break;
            }

            // A new manager is created for each call. It asks for confirmation itself and may
            // return without changing anything.
            BulkUpdateManager bulkUpdateManager = new BulkUpdateManager();
            bulkUpdateManager.BulkUpdateCheckedInfos(InfoGridModel, SelectedTerm, para);
            // The manager also clears the cursor; this second reset runs after it returns.
            Mouse.OverrideCursor = null;
        }

        public void SetExpressionCategoryList()
        {
            ExpressionCategoryList.Clear();

            Term term = this.SelectedTerm;
            // A term without a category set leaves the list empty and ParameterCategoryTerm
            // unchanged.
            if (term.CategorySetId == null)
            {
                return;
            }

            // The lookup key is InfoType × 20 plus the enum value that ConvertToCategoryName gives
            // for the term name; for example 2 and 5 give 45.
            int key1 = ((int)term.InfoType * 20) + (int)CategoryUtils.ConvertToCategoryName(term.Name);
            foreach (Category cate in CategoryMain.Instance.CategorySetDict[key1].Categorys)
            {
                this.ExpressionCategoryList.Add(cate);
            }

            // Selects the first category by default, or null if the set has no categories.
            ParameterCategoryTerm = this.ExpressionCategoryList.FirstOrDefault();
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Releases nothing; it only records that it ran. BulkUpdateViewModel calls it from its own
        /// Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
