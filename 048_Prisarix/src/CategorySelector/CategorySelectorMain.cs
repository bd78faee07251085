/*
 * Builds a numbered list of display items from the objects in a ComboBox's ItemsSource and writes
 * a chosen item's ID back to that ComboBox. The constructor calls SetList at once, so ItemsSource
 * must already be set. Each source object is read dynamically for its ID, names, memo and color,
 * and the entry whose ID equals the box's current int SelectedValue becomes SelectedItem. Select
 * sets SelectedValue from an item.
 */
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Prisarix.CategorySelector
{
    public class CategorySelectorMain : System.ComponentModel.INotifyPropertyChanged
    {
        public ComboBox TgtComboBox { get; set; }
        public CategorySelectorItem SelectedItem { get; set; }
        public ObservableCollection<CategorySelectorItem> CategorySelectorItemList { get; set; } = new ObservableCollection<CategorySelectorItem>();
        public CategorySelectorMain(ComboBox cb)
        {
            TgtComboBox = cb;
            SetList();

        }

        public void SetList()
        {
            // Numbers are 1-based and follow ItemsSource order. For example, three sources get No
            // 1, 2 and 3. A second SetList call appends to the same list and restarts at 1.
            int NumCounter = 1;
            // Members are bound at run time, so a source object that lacks any member read below
            // throws when it is reached instead of failing to compile.
            foreach (dynamic Tgt in TgtComboBox.ItemsSource)
            {
                string color = "";
                if (SettingInfo.GetInstance.IsAvailableCategoryColor && !string.IsNullOrEmpty(Tgt.Color))
                {
                    color = Tgt.Color;
                }
                else 
                {
                    color = Global.ForgroundBrushText.ToString();
                }

                CategorySelectorItem c = new CategorySelectorItem
                {
                    ID = Tgt.ID,
                    No = NumCounter,
                    Name = Tgt.名前,
                    Furigana = Tgt.ふりがな,
                    Memo = Tgt.説明,
                    Foreground = color,
                };
                CategorySelectorItemList.Add(c);
                // Only an int SelectedValue can match. With nothing selected, SelectedItem stays
                // null, and if IDs repeat, the last match wins.
                if (TgtComboBox.SelectedValue is int selectedId && selectedId == c.ID)
                {
                    SelectedItem = c;
                }
                NumCounter = NumCounter + 1;
            }
        }

        public void Select(CategorySelectorItem item)
        {
            TgtComboBox.SelectedValue = item.ID;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
