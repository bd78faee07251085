/*
 * Builds the detail window for one kind of term, chosen by tgtTerm種類, and lays out its content by
 * the layout setting held in SettingInfo for that kind. SelectLayoutAndNewWindow creates the
 * window. It then replaces the root grid's content with a fixed user control, loads controls from
 * a resource layout file, or calls GetNewWindowLayout. GetNewWindowLayout reads the window back
 * from the field just set, so it relies on that assignment for the same kind having happened
 * first. It filters AllTermsList by type and subtype, orders by 順番 and passes the list to
 * WindowGenerate, which generates the controls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prisarix
{
    /// <summary>
    /// The four kinds of term; each maps to one window class in SelectLayoutAndNewWindow and to one
    /// Type value in GetNewWindowLayout.
    /// </summary>
    public enum Term種類
    {
        個人用語,
        団体履歴用語,
        情報A用語,
        情報B用語
    }

    public class ShowWindowCls
    {
        /// <summary>
        /// Selects the branch in both methods, so it must be set before calling either of them.
        /// </summary>
        public Term種類 tgtTerm種類 { get; set; }

        // ウインドウを表示する為のブロック
        PersonWindow newPersonW;
        GroupMemoWindow newGroupMemoW;
        InfoAWindow newInfoAWindow;
        InfoBWindow newInfoBWindow;
        /// <summary>
        /// Each window field is written only in the case for its own kind, so after a call only the
        /// current kind's field refers to the new window.
        /// </summary>
        GroupNormalUC newGroupUC;

        /// <summary>
        /// Returns the new, not yet shown window for the current kind, or null for a value outside
        /// the enum.
        /// </summary>
        public Window SelectLayoutAndNewWindow()
        {
            switch (tgtTerm種類)
            {
                case Term種類.個人用語:
                    newPersonW = new PersonWindow();
                    // In the 固定 layout the designed grid is emptied, including its row and column
                    // definitions so the single child spans the whole grid instead of one cell,
                    // and replaced by the kind's NormalUC; tgtGrid then points at that control's
                    // grid.
                    if (SettingInfo.GetInstance.個人表示 == 個人表示レイアウト.固定)
                    {
                        var tgtrootGrid = newPersonW.rootGrid;
                        PersonNormalUC tgtNormalUC = new PersonNormalUC();
                        tgtrootGrid.ColumnDefinitions.Clear();
                        tgtrootGrid.RowDefinitions.Clear();
                        tgtrootGrid.Children.Clear();
                        tgtrootGrid.Children.Add(tgtNormalUC);
                        // Only the person window turns off IsShowComboBoxExecute in this layout.
                        newPersonW.IsShowComboBoxExecute = false;
                        newPersonW.tgtGrid = tgtNormalUC.rootGridNormalUC;

                    }
                    else if (SettingInfo.GetInstance.個人表示 != 個人表示レイアウト.開発用)
                    {
                        GetNewWindowLayout();
                    }
                    return newPersonW;
                case Term種類.団体履歴用語:
                    newGroupMemoW = new GroupMemoWindow();
                    // The group memo window has only the 固定 branch, so every other setting
                    // generates controls from the term list.
                    if (SettingInfo.GetInstance.団体履歴表示 == 団体履歴表示レイアウト.固定)
                    {
                        var tgtrootGrid = newGroupMemoW.rootGrid;
                        GroupMemoNormalUC tgtNormalUC = new GroupMemoNormalUC();
                        tgtrootGrid.ColumnDefinitions.Clear();
                        tgtrootGrid.RowDefinitions.Clear();
                        tgtrootGrid.Children.Clear();
                        tgtrootGrid.Children.Add(tgtNormalUC);
                        newGroupMemoW.tgtGrid = tgtNormalUC.rootGridNormalUC;
                    }
                    else
                    {
                        GetNewWindowLayout();
                    }
                    return newGroupMemoW;
                case Term種類.情報A用語:
                    newInfoAWindow = new InfoAWindow();
                    if (SettingInfo.GetInstance.情報A表示 == 情報A表示レイアウト.固定)
                    {
                        var tgtrootGrid = newInfoAWindow.rootGrid;
                        InfoANormalUC tgtNormalUC = new InfoANormalUC();
                        tgtrootGrid.ColumnDefinitions.Clear();
                        tgtrootGrid.RowDefinitions.Clear();
                        tgtrootGrid.Children.Clear();
                        tgtrootGrid.Children.Add(tgtNormalUC);
                        newInfoAWindow.tgtGrid = tgtNormalUC.rootGridNormalUC;
                    }
                    else if (SettingInfo.GetInstance.情報A表示 == 情報A表示レイアウト.拡大)
                    {
                        // The 拡大 layout builds controls from a layout text resource through
                        // Utils.SetControls instead of the term list.
                        Utils.SetControls(newInfoAWindow, "/Resources/InfoALayout.txt");
                    }
                    else
                    {
                        GetNewWindowLayout();
                    }
                    return newInfoAWindow;
                case Term種類.情報B用語:
                    newInfoBWindow = new InfoBWindow();
                    if (SettingInfo.GetInstance.情報B表示 == 情報B表示レイアウト.固定)
                    {
                        var tgtrootGrid = newInfoBWindow.rootGrid;
                        InfoBNormalUC tgtNormalUC = new InfoBNormalUC();
                        tgtrootGrid.ColumnDefinitions.Clear();
                        tgtrootGrid.RowDefinitions.Clear();
                        tgtrootGrid.Children.Clear();
                        tgtrootGrid.Children.Add(tgtNormalUC);
                        newInfoBWindow.tgtGrid = tgtNormalUC.rootGridNormalUC;
                    }
                    else if (SettingInfo.GetInstance.情報B表示 == 情報B表示レイアウト.拡大)
                    {
                        // Same 拡大 handling as 情報A, with the 情報B layout resource.
                        Utils.SetControls(newInfoBWindow, "/Resources/InfoBLayout.txt");
                    }
                    else
                    {
                        GetNewWindowLayout();
                    }
                    return newInfoBWindow;
                // No window is created for an unknown kind.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Must run after SelectLayoutAndNewWindow has created the window for the same tgtTerm種類,
        /// because each case uses that window field directly.
        /// </summary>
        public void GetNewWindowLayout()
        {
            var tgtList = SettingInfo.GetInstance.AllTermsList;
            WindowGenerate tgtWindowGenerate = new WindowGenerate();
            switch (tgtTerm種類)
            {
                case Term種類.個人用語:
                    // The background setting is a colour string such as #FFFFFF converted by
                    // BrushConverter; the same string is handed to WindowGenerate as
                    // wrapPanelBackground.
                    newPersonW.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.個人詳細Background);
                    tgtWindowGenerate.newPersonW = newPersonW;
                    tgtWindowGenerate.tgtRootGrid = newPersonW.rootGrid;
                    tgtWindowGenerate.tgtRootGrid.Margin = new Thickness(10, 0, 10, 0);
                    tgtWindowGenerate.wrapPanelBackground = SettingInfo.GetInstance.個人詳細Background;
                    // Width is fixed at 660 while the height follows the generated content; the
                    // same sizing is used for each kind.
                    newPersonW.Width = 660;
                    newPersonW.SizeToContent = SizeToContent.Height;
                    // Person terms are Type 4 and are not filtered by subtype; terms with an empty
                    // CtrlType get no control, and 順番 sets the order in which controls are
                    // generated.
                    List<Term> tgtPersonLlist = tgtList.Where(x => x.Type == 4 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    tgtWindowGenerate.clsLlist = tgtPersonLlist;
                    tgtWindowGenerate.GenerateContorlsOnWindow();
                    break;
                case Term種類.団体履歴用語:
                    newGroupMemoW.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.団体メモBackground);

                    tgtWindowGenerate.newGroupMemoW = newGroupMemoW;
                    tgtWindowGenerate.tgtRootGrid = newGroupMemoW.rootGrid;
                    tgtWindowGenerate.tgtRootGrid.Margin = new Thickness(10, 0, 10, 0);
                    tgtWindowGenerate.wrapPanelBackground = SettingInfo.GetInstance.団体メモBackground;
                    newGroupMemoW.Width = 660;
                    newGroupMemoW.SizeToContent = SizeToContent.Height;
                    // Group memo terms are Type 3 and must also have a SubType equal to the
                    // numeric value of the current 団体履歴表示 setting, so each layout setting selects
                    // its own set of terms.
                    List<Term> tgtGroupMemoLlist = tgtList.Where(x => x.Type == 3 && x.SubType == (int)SettingInfo.GetInstance.団体履歴表示 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    tgtWindowGenerate.clsLlist = tgtGroupMemoLlist;
                    tgtWindowGenerate.GenerateContorlsOnWindow();
                    break;
                case Term種類.情報A用語:
                    newInfoAWindow.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.情報ABackground);

                    tgtWindowGenerate.newInfoAWindow = newInfoAWindow;
                    tgtWindowGenerate.tgtRootGrid = newInfoAWindow.rootGrid;
                    tgtWindowGenerate.tgtRootGrid.Margin = new Thickness(10, 0, 10, 0);
                    tgtWindowGenerate.wrapPanelBackground = SettingInfo.GetInstance.情報ABackground;
                    newInfoAWindow.Width = 660;
                    newInfoAWindow.SizeToContent = SizeToContent.Height;
                    // 情報A terms are Type 5, with SubType matched against the numeric value of
                    // 情報A表示.
                    List<Term> tgtInfoALlist = tgtList.Where(x => x.Type == 5 && x.SubType == (int)SettingInfo.GetInstance.情報A表示 && x.CtrlType != "").OrderBy(x => x.順番).ToList();
                    tgtWindowGenerate.clsLlist = tgtInfoALlist;
                    tgtWindowGenerate.GenerateContorlsOnWindow();
                    break;
                case Term種類.情報B用語:
                    newInfoBWindow.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(SettingInfo.GetInstance.情報BBackground);

                    tgtWindowGenerate.newInfoBWindow = newInfoBWindow;
                    tgtWindowGenerate.tgtRootGrid = newInfoBWindow.rootGrid;
                    tgtWindowGenerate.tgtRootGrid.Margin = new Thickness(10, 0, 10, 0);
                    tgtWindowGenerate.wrapPanelBackground = SettingInfo.GetInstance.情報BBackground;
                    newInfoBWindow.Width = 660;
                    newInfoBWindow.SizeToContent = SizeToContent.Height;
                    newInfoBWindow.IsAutoGenerated = true;
                    // 情報B terms are Type 6, with SubType matched against the numeric value of
                    // 情報B表示.
                    List<Term> tgtInfoBLlist = tgtList.Where(x => x.Type == 6 && x.SubType == (int)SettingInfo.GetInstance.情報B表示 && x.CtrlType != "").OrderBy(x => x.順番).ToList(); ;
                    tgtWindowGenerate.clsLlist = tgtInfoBLlist;
                    tgtWindowGenerate.GenerateContorlsOnWindow();
                    break;
                // Unknown kinds leave the window untouched.
                default:
                    break;
            }
        }
    }
}
