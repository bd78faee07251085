/*
 * Code-behind for one condition-item row that reads its ConditionItemViewModel from DataContext.
 * On load it fills the field combo box with the list matching the currently selected target table.
 * On each selection change it asks the view model to point the term combo box at the matching
 * category list.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Reactive.Bindings;

namespace Prisarix.Search
{
    /// <summary>
    /// ConditionItemView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConditionItemView : UserControl
    {
        public ConditionItemView()
        {
            InitializeComponent();
            
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The direct cast assumes DataContext is a ConditionItemViewModel; any other non-null
            // type throws InvalidCastException.
            var me = (ConditionItemViewModel)this.DataContext;
            
            me.SelectedExpression(this.ComboBoxCategoryTerm);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var me = (ConditionItemViewModel)this.DataContext;
            // The null-conditionals send a missing view model, or a missing target table, to the
            // default case. There the field combo box keeps whatever ItemsSource it already had.
            switch (me?.Main.SelectedTargetTable?.Type)
            {
                case TargetTableType.Group:
                    this.SelectedExpressionItemComboBox.ItemsSource = me.Main.GroupExpressionFieldList;
                    break;
                case TargetTableType.Person:
                    this.SelectedExpressionItemComboBox.ItemsSource = me.Main.PersonExpressionFieldList;
                    break;
                case TargetTableType.Memo:
                    this.SelectedExpressionItemComboBox.ItemsSource = me.Main.MemoExpressionFieldList;
                    break;
                case TargetTableType.InfoA:
                    this.SelectedExpressionItemComboBox.ItemsSource = me.Main.InfoAExpressionFieldList;
                    break;
                case TargetTableType.InfoB:
                    this.SelectedExpressionItemComboBox.ItemsSource = me.Main.InfoBExpressionFieldList;
                    break;
                default:
                    break;
            }
        }
    }
}
