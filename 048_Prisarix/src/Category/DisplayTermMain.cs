/*
 * Holds the editable column list for one data grid's display settings and saves it back to the
 * shared DisplaySetting store. The constructor picks the DisplaySet for a grid type and an initial
 * table to add terms from. SelectTermList then fills TermList with that table's terms and resets
 * the sort choices. AddTerm builds each new column's binding path from the selected table, sort
 * type and SelectedIndex. Reordering and removal act on DisplayTermList in place; Save renumbers
 * Order from list position, stores the list, writes the settings and reloads the matching grid in
 * the main window.
 */
using Prisarix.Category;
using Prisarix.Search;
using Prisarix.Search.ConditionMain;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Prisarix.Utility;

namespace Prisarix.Category
{
    public class DisplayTermMain : INotifyPropertyChanged
    {
        public PrisarixEntities Context { get; set; }
        public ObservableCollection<DisplayTerm> DisplayTermList { get; set; }
        public ObservableCollection<Term> TermList { get; set; } = new ObservableCollection<Term>();

        TargetTableType _selectedTargetTableType;
        public TargetTableType SelectedAddingTableType
        {
            get => _selectedTargetTableType;

            set => SetField(ref _selectedTargetTableType, value);
        }

        int _selectedIndex;
        public int SelectedIndex
        {
            get => _selectedIndex;
            set => SetField(ref _selectedIndex, value);
        }


        DisplayTermSortTypes _selectedDisplayTermSortType;
        public DisplayTermSortTypes SelectedDisplayTermSortType
        {
            get => _selectedDisplayTermSortType;
            set => SetField(ref _selectedDisplayTermSortType, value);
        }

        public ObservableCollection<DisplayTermSort> DisplayTermSortTypeList { get; set; } = new ObservableCollection<DisplayTermSort>();


        DisplaySet _currentDisplaySet;
        public DisplaySet SelectedDisplaySet
        {
            get => _currentDisplaySet;
            set => SetField(ref _currentDisplaySet, value);

        }

        public DisplayTermMain(DisplayDataGridTypes displayDataGridTypes)
        {
            // When loading fails, the constructor returns at once, leaving SelectedDisplaySet null
            // and DisplayTermList unset.
            if (!DisplaySetting.Instance.Load()) { return; }

            // The grid type's integer value is the dictionary key, so DisplaySetDict must hold an
            // entry for every grid type passed in.
            SelectedDisplaySet = DisplaySetting.Instance.DisplaySetDict[(int)displayDataGridTypes];

            // DisplayTermList is a separate collection built from the stored list. Edits change
            // the stored DisplaySet only when Save assigns it back.
            DisplayTermList =
                new ObservableCollection<DisplayTerm>(SelectedDisplaySet.DisplayTermList);

            TargetTableType targetTableType = TargetTableType.Group;

            // Maps the grid type to the table whose terms are offered first for adding; an
            // unmatched grid type keeps Group.
            switch (displayDataGridTypes)
            {
                case DisplayDataGridTypes.GroupList:
                    targetTableType = TargetTableType.Group;
                    break;

                case DisplayDataGridTypes.PersonList:
                    targetTableType = TargetTableType.Person;
                    break;

                case DisplayDataGridTypes.MemoList:
                    targetTableType = TargetTableType.Memo;
                    break;

                case DisplayDataGridTypes.InfoAList:
                    targetTableType = TargetTableType.InfoA;
                    break;

                case DisplayDataGridTypes.InfoBList:
                    targetTableType = TargetTableType.InfoB;
                    break;

                case DisplayDataGridTypes.PersonListInGroupDetail:
                    targetTableType = TargetTableType.Person;
                    break;

                case DisplayDataGridTypes.MemoListInGroupDetail:
                    targetTableType = TargetTableType.Group;
                    break;

                case DisplayDataGridTypes.InfoAListInGroupDetail:
                    targetTableType = TargetTableType.InfoA;
                    break;

                case DisplayDataGridTypes.InfoBListInGroupDetail:
                    targetTableType = TargetTableType.InfoB;
                    break;
            }

            // Assigning through SetField raises PropertyChanged only when the value differs from
            // the current field.
            SelectedAddingTableType = targetTableType;
        }

        public void SelectTermList(TargetTableType infoType)
        {
            // If infoType matches no case, termList stays empty and TermList ends up cleared.
            List<Term> termList = new List<Term>();
            // The sort choices are rebuilt on each call, because only the Person table gets the
            // extra leading ordered-sort entry.
            DisplayTermSortTypeList.Clear();

            switch (infoType)
            {
                case TargetTableType.Group:
                    

                    // Each table is selected by its numeric Type code, and terms whose CtrlType is
                    // empty are left out. The rest are ordered by 順番.
                    termList = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 2 && x.CtrlType != "").OrderBy(x => x.順番).ToList();

                    break;

                case TargetTableType.Person:

                    termList = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 4 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    DisplayTermSortTypeList.Add(new DisplayTermSort() { DisplayTermSortType = DisplayTermSortTypes.Order, Title = "指定順" });
                    break;

                case TargetTableType.Memo:

                    termList = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 3 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    break;

                case TargetTableType.InfoA:
                    termList = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 5 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    break;
                case TargetTableType.InfoB:
                    termList = SettingInfo.GetInstance.AllTermsList.Where(x => x.Type == 6 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    break;
            }


            DisplayTermSortTypeList.Add(new DisplayTermSort() { DisplayTermSortType = DisplayTermSortTypes.DateAscend, Title = "日付昇順" });
            DisplayTermSortTypeList.Add(new DisplayTermSort() { DisplayTermSortType = DisplayTermSortTypes.DateDescend, Title = "日付降順" });

            // Setting entry 1 before entry 0 makes the second assignment always differ, so
            // PropertyChanged fires and the bound view lands on entry 0. For Person this goes
            // DateAscend then Order; for other tables it goes DateDescend then DateAscend.
            SelectedDisplayTermSortType = DisplayTermSortTypeList[1].DisplayTermSortType;
            SelectedDisplayTermSortType = DisplayTermSortTypeList[0].DisplayTermSortType;



            // Clears and refills rather than replacing the collection, so views bound to TermList
            // keep the same instance.
            TermList.Clear();
            foreach (var term in termList)
            {
                TermList.Add(term);
            }

        }


        public void SelectedDisplaySetCheanged()
        {
            ReloadDisplayTermList();
        }




        /// <summary>
        /// Copies the selected set's stored list into the existing DisplayTermList instance, so
        /// bindings stay attached.
        /// </summary>
        void ReloadDisplayTermList()
        {
            DisplayTermList.Clear();

            foreach (var item in SelectedDisplaySet.DisplayTermList)
            {
                DisplayTermList.Add(item);
            }
        }

        public void AddTerm(Term addingTerm)
        {
            // The new column is numbered one past the current count. Save renumbers all entries
            // anyway.
            var count = DisplayTermList.Count();

            var displayTerm =
                new DisplayTerm { TermID = addingTerm.ID, Term = addingTerm, Order = count + 1 };

            //同じテーブルを選択している場合
            if (SelectedDisplaySet.TableType == SelectedAddingTableType)
            {
                // When the term comes from the list's own table, its Path is used unchanged and
                // Title is left unset.
                displayTerm.Path = addingTerm.Path;
            }
            else
            {
                string dantaiIDPath = "";
                string arrayPath = "";
                string dantaiSortTablePath = "";
                string dantaiSortIDPath = "";
                string editTermTitle = "";
                string indexPath = "";

                // Group terms added to a non-Group list are reached through the "Grp." prefix
                // alone, with no sort, table or index segment.
                if(SelectedAddingTableType == TargetTableType.Group && SelectedDisplaySet.TableType != TargetTableType.Group)
                {
                    //追加する用語が団体用語で、リストタイプが団体用語ではない場合
                    //代表者団体番号の設定
                    dantaiIDPath = "Grp.";
                }else if(SelectedAddingTableType != TargetTableType.Group)
                {
                    // Non-Group terms are element SelectedIndex of a sorted child collection. That
                    // collection is reached through "Grp." unless the list itself is the Group
                    // list.
                    if (SelectedDisplaySet.TableType != TargetTableType.Group)
                    {
                        dantaiIDPath = "Grp.";

                    }
                    arrayPath = $"[{SelectedIndex}].";
                    indexPath = $"[{SelectedIndex}]";
                    //追加する用語が団体用語以外の場合
                    switch (SelectedDisplayTermSortType)
                    {
                        case DisplayTermSortTypes.Order:
                            dantaiSortIDPath = "Ordered";
                            break;
                        case DisplayTermSortTypes.DateAscend:
                            dantaiSortIDPath = "DateAscend";
                            break;
                        case DisplayTermSortTypes.DateDescend:
                            dantaiSortIDPath = "DateDescend";
                            break;
                        case DisplayTermSortTypes.None:
                            break;
                        default:
                            break;
                    }

                    // GetTerm's result becomes the Title prefix for every non-Group table.
                    string term = SelectedAddingTableType.GetTerm();

                    switch (SelectedAddingTableType)
                    {
                        case TargetTableType.Group:
                            break;
                        case TargetTableType.Person:
                            dantaiSortTablePath = "People";
                            editTermTitle = term;
                            break;
                        case TargetTableType.Memo:
                            dantaiSortTablePath = "Memos";
                            editTermTitle = term;
                            break;
                        case TargetTableType.InfoA:
                            dantaiSortTablePath = "As";
                            editTermTitle = term;
                            break;
                        case TargetTableType.InfoB:
                            dantaiSortTablePath = "Bs";
                            editTermTitle = term;
                            break;
                        default:
                            break;
                    }
                }


                var bindStr = addingTerm.Path.ToString();

                // Example: Group list, adding a Person term with Path "X", DateAscend sort and
                // SelectedIndex 0 gives "DateAscendPeople[0].X". The same term added to a Memo
                // list gives "Grp.DateAscendPeople[0].X".
                displayTerm.Path = dantaiIDPath + dantaiSortIDPath + dantaiSortTablePath + arrayPath + bindStr;
                // Title is the table term, a space, 用語 and "[index]". For a Group term it is just
                // a space followed by 用語.
                displayTerm.Title = editTermTitle + " " + addingTerm.用語 + indexPath;
            }


            DisplayTermList.Add(displayTerm);

        }

        public void RemoveDisplayTerm(DisplayTerm x)
        {
            DisplayTermList.Remove(x);
        }

        public void Save()
        {
            var displayDict = DisplaySetting.Instance.DisplaySetDict;

            // The saved column order comes from each item's position in DisplayTermList, and
            // Order is renumbered to match that position.
            var rebuildTermList = DisplayTermList.ToList();
            // ToList copies the sequence but not the items, so this renumbering also changes the
            // DisplayTerm objects shown in DisplayTermList.
            for (int i = 0; i < rebuildTermList.Count; i++) { rebuildTermList[i].Order = i + 1; }

            // The stored set receives its own List, so later edits to DisplayTermList do not reach
            // the stored set until the next Save.
            SelectedDisplaySet.DisplayTermList = rebuildTermList;

            // Refills the observable list from the stored list, so it shows the same renumbered
            // items that are about to be written.
            ReloadDisplayTermList();
            DisplaySetting.Instance.Save();


            // After saving, the main window grid that uses this set is reloaded. MemoList reloads
            // nothing, and all four in-group-detail grids reload the group detail page.
            switch (SelectedDisplaySet.DisplayDataGridType)
            {
                case DisplayDataGridTypes.GroupList:
                    MainWindow.StaticMainWindow.ReloadDataGrid(表示するPage.GroupList);
                    break;
                case DisplayDataGridTypes.PersonList:
                    MainWindow.StaticMainWindow.ReloadDataGrid(表示するPage.PersonList);
                    break;
                case DisplayDataGridTypes.MemoList:
                    break;
                case DisplayDataGridTypes.InfoAList:
                    MainWindow.StaticMainWindow.ReloadDataGrid(表示するPage.InfoA);

                    break;
                case DisplayDataGridTypes.InfoBList:
                    MainWindow.StaticMainWindow.ReloadDataGrid(表示するPage.InfoB);
                    break;
                case DisplayDataGridTypes.PersonListInGroupDetail:
                case DisplayDataGridTypes.MemoListInGroupDetail:
                case DisplayDataGridTypes.InfoAListInGroupDetail:
                case DisplayDataGridTypes.InfoBListInGroupDetail:
                    MainWindow.StaticMainWindow.ReloadDataGrid(表示するPage.GroupDetail);
                    break;
            }

        }

        public void Closing()
        {
            
        }

        public void Load()
        {
        }

        public void MoveUp(DisplayTerm displayTerm)
        {
            // A null selection, such as nothing chosen in the view, is ignored.
            if (displayTerm == null) return;
            int index = DisplayTermList.IndexOf(displayTerm);

            // The check index > 0 also rejects -1, so an item not in the list is ignored and the
            // first item stays where it is.
            if (index > 0)
            {
                DisplayTermList.Move(index, index - 1);
            }

        }

        public void MoveDown(DisplayTerm displayTerm)
        {
            if (displayTerm == null) return;
            int index = DisplayTermList.IndexOf(displayTerm);

            // Both bounds are checked: -1 means the item is absent, and the last item cannot move
            // down.
            if (index != -1 && index < DisplayTermList.Count - 1)
            {
                DisplayTermList.Move(index, index + 1);
            }


        }


        /// <summary>
        /// Raised when a property is changed on a component.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises no event when the new value equals the current one by the
        /// type's default equality.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }



    }

}
