/*
 * Shows a report stored in the model's stream in the fv control and lets the user re-render it
 * with new layout values. The window starts collapsed, and on Loaded it loads the first report in
 * the stream, binds the model's recordset and label offset, centres and sizes itself on its
 * screen, and then shows. When the frame in fv's template finishes loading, the report names in
 * the stream fill fv's document combo, and choosing one reloads the stream under that name.
 * Btn_Click reads the orientation, paper-size and margin controls, writes them into the shown
 * report's layout and renders it again. Closing and Closed hand clean-up to the view model.
 */
using C1.Document;
using C1.Report;
using C1.WPF.Core;
using C1.WPF.Input;
using C1.WPF.Viewer;
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace Prisarix.Report;

/// <summary>
/// ドキュメントのプレビュー出力を行うクラス。
/// </summary>
public partial class FlexReportView : Window
{
    /// <summary>
    /// The view model is also the DataContext; its Model supplies the stream, the FlexReport, the
    /// recordset and the label offset that every load path uses.
    /// </summary>
    private readonly FlexReportViewModel vm;

    /// <summary>
    /// Btn_Click reads index 0 as the orientation combo and index 1 as the paper-size combo; the
    /// paper combo's SelectedIndex must line up with _sizes.
    /// </summary>
    private readonly List<C1ComboBox> _pageCombos = new();
    /// <summary>
    /// Btn_Click reads these in order as the top, bottom, left and right margins, in millimetres.
    /// </summary>
    private readonly List<C1TextBox> _marginBoxes = new();
    public FlexReportView(FlexReportViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        DataContext = vm;
        // The window stays hidden until Window_Loaded has loaded the report and centred and
        // resized the window.
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            LoadReport();
            var window = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
            Prisarix.Utility.WindowsUtils.SetWindowCenterAndModifySize(this, window);
            Visibility = Visibility.Visible;
        }
        catch (Exception ex)
        {
            // If loading throws, this dialog shows and Visibility is never set to Visible, so the
            // window stays collapsed.
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
        }
    }

    private void LoadReport()
    {
        // With no report text, there is nothing to show, and the method returns before the stream
        // is checked.
        if (string.IsNullOrEmpty(vm.Model.ReportFlxrText))
        {
            return;
        }

        if (vm.Model.ReportStream == null)
        {
            throw new Exception("ReportStreamがnullです。");
        }
        // GetReportList reads the stream, so its position is rewound below before Load reads it
        // again.
        var groups = C1.Report.FlexReport.GetReportList(vm.Model.ReportStream);
        // ドキュメントを差し替える際、以前のドキュメントの初期化が必要
        fv.DocumentSource = null;
        // The stream is rewound to the start so that Load parses the whole file and not what is
        // left after GetReportList.
        vm.Model.ReportStream.Seek(0, System.IO.SeekOrigin.Begin);
        // The file's first report: the designer saves a report under its own name, so the list
        // holds it.
        vm.Model.FlexReport.Load(vm.Model.ReportStream, groups[0]);
        fv.DocumentSource = vm.Model.FlexReport;

        fv.FocusPane();

        // でーた
        vm.Model.FlexReport.DataSource.Recordset = vm.Model.InfoListSource;
        vm.Model.FlexReport.LabelOffset = vm.Model.LabelOffset;
    }

    private void LoadReportList()
    {
        // The stream is rewound because LoadReport has already read it through.
        vm.Model.ReportStream.Seek(0, System.IO.SeekOrigin.Begin);
        var groups = C1.Report.FlexReport.GetReportList(vm.Model.ReportStream);
        // FlexViewer の場合
        var combo = fv.DocumentListCombo;
        var items = combo.Items;
        // Each report name in the stream becomes one combo item, in the order GetReportList
        // returns them.
        for (int i = 0; i < groups.Length; i++)
        {
            items.Add(groups[i]);
        }
        combo.SelectionCommitted += ReportCombo_SelectionCommitted;
        // Index 0 is the first name, the same report that LoadReport loaded from groups[0].
        combo.SelectedIndex = 0;
    }

    // ComobBoxの選択値を変えたときのイベント
    private void ReportCombo_SelectionCommitted(object sender, PropertyChangedEventArgs<object> e)
    {
        try
        {
            // Selection changes are ignored while the report is still generating or after it has
            // been disposed.
            if (vm.Model.FlexReport.IsBusy == true || vm.Model.FlexReport.IsDisposed == true)
            {
                return;
            }

            // Reportがなければ何もしない
            if (string.IsNullOrEmpty(vm.Model.ReportFlxrText))
            {
                return;
            }

            // Only a non-empty string selection reloads the stream; otherwise the current report
            // keeps its definition, and only the data and offset below are reassigned.
            if (fv.DocumentListCombo.SelectedItem is string groupName && !string.IsNullOrEmpty(groupName))
            {
                // ドキュメントを差し替える際、以前のドキュメントの初期化が必要
                fv.DocumentSource = null;
                // The stream is rewound on every reload, because earlier loads left its position
                // at the end.
                vm.Model.ReportStream.Seek(0, System.IO.SeekOrigin.Begin);
                vm.Model.FlexReport.Load(vm.Model.ReportStream, groupName);
                fv.DocumentSource = vm.Model.FlexReport;
                fv.FocusPane();
            }
            // This runs even when no reload happened, so the current report is bound to the
            // model's recordset again.
            vm.Model.FlexReport.DataSource.Recordset = vm.Model.InfoListSource;
            vm.Model.FlexReport.LabelOffset = vm.Model.LabelOffset;
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
        }
    }

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            // The view model hands this on to the model's own Closing.
            vm.Closing();
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
        }
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        try
        {
            // The view model's subscriptions are released first, and then DataContext is cleared
            // so that bindings no longer hold the view model.
            vm.Dispose();
            DataContext = null;
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
        }
    }

    private void fv_Loaded(object sender, RoutedEventArgs e)
    {
        // If fv's template has no Frame named toolFrame, no handler is attached, and the report
        // list combo is never filled.
        if (fv.Template.FindName("toolFrame", fv) is Frame toolFrame)
        {
            toolFrame.LoadCompleted += Frame_LoadCompleted;
        }
    }

    private void Frame_LoadCompleted(object sender, NavigationEventArgs e)
    {
        // Deferring the call at Loaded priority lets LoadReportList run after the pending layout
        // work that follows the frame load.
        Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
        {
            LoadReportList();
        }));
    }

    // 調整値のテキストボックスの入力値をチェック
    private void Text_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (sender is C1TextBox textBox)
        {
            // Each checked text box must carry, in its Tag, the TextBlock that shows its error
            // text.
            TextBlock errorTextBlock = textBox.Tag as TextBlock;

            // For example, "12.5" parses and is in range, so the error is hidden; "400" or "-1"
            // shows the range message; "" or "   " shows the empty message; "abc" shows the
            // conversion message.
            if (double.TryParse(textBox.Text, out double value))
            {
                if (value < 0 || value > 381)
                {
                    errorTextBlock.Text = $"Value must be between 0 and 381";
                    errorTextBlock.Visibility = Visibility.Visible;
                }
                else
                {
                    errorTextBlock.Text = string.Empty;
                    errorTextBlock.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(textBox.Text) || string.IsNullOrWhiteSpace(textBox.Text))
                {
                    errorTextBlock.Text = "An empty string is not a valid value";
                    errorTextBlock.Visibility = Visibility.Visible;
                }
                else
                {
                    errorTextBlock.Text = $"Can't convert '{textBox.Text}' to a numeric value";
                    errorTextBlock.Visibility = Visibility.Visible;
                }
            }
        }
    }

    /// <summary>値を明示的に上書きさせて印刷する</summary>
    private void Btn_Click(object sender, RoutedEventArgs e)
    {
        // レポートを 1度取り出して直接書き換えるのもありかも
        if (fv.DocumentSource is not C1.Report.FlexReport fr)
        {
            // The layout overrides apply only when the shown document is a FlexReport.
            return;
        }
        // 用紙の向き
        if (OrientationEnum.TryParse(_pageCombos[0].SelectedValue.ToString(), out OrientationEnum targetEnum))
        {
            // The orientation changes only when the combo's value text parses as an
            // OrientationEnum name; otherwise the report keeps its own orientation.
            fr.Layout.Orientation = targetEnum;
        }

        // 用紙名をサイズに逆変換
        var pageCombo = _pageCombos[1];
        // The paper combo's position picks the entry in _sizes, so the combo items must be listed
        // in the same order as _sizes.
        var size = _sizes[pageCombo.SelectedIndex];
        // For example, index 8 is ISOA4 and maps to A4, while index 14 is ISOB4, which has no
        // case, so it falls to the default arm.
        fr.Layout.PaperSize = size switch
        {
            PageMediaSizeName.NorthAmericaLetter => C1PaperSize.Letter,
            PageMediaSizeName.ISOA2 => C1PaperSize.A2,
            PageMediaSizeName.ISOA3 => C1PaperSize.A3,
            PageMediaSizeName.ISOA4 => C1PaperSize.A4,
            PageMediaSizeName.ISOA5 => C1PaperSize.A5,
            PageMediaSizeName.ISOA6 => C1PaperSize.A6,
            PageMediaSizeName.JISB4 => C1PaperSize.B4,
            PageMediaSizeName.JISB5 => C1PaperSize.B5,
            PageMediaSizeName.ISODLEnvelope => C1PaperSize.DLEnvelope,
            PageMediaSizeName.ISOC3Envelope => C1PaperSize.C3Envelope,
            PageMediaSizeName.ISOC4Envelope => C1PaperSize.C4Envelope,
            PageMediaSizeName.ISOC5Envelope => C1PaperSize.C5Envelope,
            PageMediaSizeName.ISOC6Envelope => C1PaperSize.C6Envelope,
            PageMediaSizeName.JapanHagakiPostcard => C1PaperSize.JapanesePostcard,
            PageMediaSizeName.JapanDoubleHagakiPostcard => C1PaperSize.JapaneseDoublePostcard,
            PageMediaSizeName.JapanKaku2Envelope => C1PaperSize.JapaneseEnvelopeKakuNumber2,
            PageMediaSizeName.JapanKaku3Envelope => C1PaperSize.JapaneseEnvelopeKakuNumber3,
            PageMediaSizeName.JapanChou3Envelope => C1PaperSize.JapaneseEnvelopeChouNumber3,
            PageMediaSizeName.JapanChou4Envelope => C1PaperSize.JapaneseEnvelopeChouNumber4,
            // A size that the report's paper list doesn't name prints on the printer's default.
            _ => C1PaperSize.Default,
        };

        // 余白Top
        if (double.TryParse(_marginBoxes[0].Text, out double top))
        {
            // The value is rounded to two decimals, taken as millimetres and converted to inches;
            // for example, "25.4" gives 1 inch and "10.123" is first cut to 10.12 mm. Text that
            // doesn't parse leaves the margin unchanged.
            top = Math.Round(top, 2);
            Unit topA4 = new(top, UnitTypeEnum.Mm);
            fr.Layout.MarginTop = topA4.Convert(UnitTypeEnum.Inch);
        }
        // 余白Bottom
        if (double.TryParse(_marginBoxes[1].Text, out double bottom))
        {
            // This uses the same rounding and millimetre-to-inch conversion as the top margin.
            bottom = Math.Round(bottom, 2);
            Unit bottomA4 = new(bottom, UnitTypeEnum.Mm);
            fr.Layout.MarginBottom = bottomA4.Convert(UnitTypeEnum.Inch);
        }
        // 余白Left
        if (double.TryParse(_marginBoxes[2].Text, out double left))
        {
            // This uses the same rounding and millimetre-to-inch conversion as the top margin.
            left = Math.Round(left, 2);
            Unit leftA4 = new(left, UnitTypeEnum.Mm);
            fr.Layout.MarginLeft = leftA4.Convert(UnitTypeEnum.Inch);
        }
        // 余白Right
        if (double.TryParse(_marginBoxes[3].Text, out double right))
        {
            // This uses the same rounding and millimetre-to-inch conversion as the top margin.
            right = Math.Round(right, 2);
            Unit rightA4 = new(right, UnitTypeEnum.Mm);
            fr.Layout.MarginRight = rightA4.Convert(UnitTypeEnum.Inch);
        }
        // レイアウトの反映
        fr.Render();
    }

    /// <summary>
    /// The list is the lookup table for the paper combo's SelectedIndex, so its order is the
    /// contract with the combo's items. Only the sizes named in Btn_Click's switch map to a
    /// specific paper, and all the others, Unknown at index 0 among them, map to the default.
    /// </summary>
    private static readonly List<PageMediaSizeName> _sizes = new() {
            PageMediaSizeName.Unknown,
            PageMediaSizeName.NorthAmerica10x11,
            PageMediaSizeName.NorthAmerica10x14,
            PageMediaSizeName.NorthAmerica11x17,
            PageMediaSizeName.NorthAmerica9x11,
            PageMediaSizeName.ISOA2,
            PageMediaSizeName.ISOA3,
            PageMediaSizeName.ISOA3Extra,
            PageMediaSizeName.ISOA4,
            PageMediaSizeName.ISOA4Rotated,
            PageMediaSizeName.OtherMetricA4Plus,
            PageMediaSizeName.ISOA5,
            PageMediaSizeName.ISOA5Rotated,
            PageMediaSizeName.ISOA6,
            PageMediaSizeName.ISOB4,
            PageMediaSizeName.ISOB4Envelope,
            PageMediaSizeName.ISOB5Envelope,
            PageMediaSizeName.ISOB5Extra,
            PageMediaSizeName.NorthAmericaCSheet,
            PageMediaSizeName.ISOC3Envelope,
            PageMediaSizeName.ISOC4Envelope,
            PageMediaSizeName.ISOC5Envelope,
            PageMediaSizeName.ISOC6Envelope,
            PageMediaSizeName.ISOC6C5Envelope,
            PageMediaSizeName.NorthAmericaDSheet,
            PageMediaSizeName.ISODLEnvelope,
            PageMediaSizeName.NorthAmericaESheet,
            PageMediaSizeName.NorthAmericaNumber10Envelope,
            PageMediaSizeName.NorthAmericaNumber11Envelope,
            PageMediaSizeName.NorthAmericaNumber12Envelope,
            PageMediaSizeName.NorthAmericaNumber14Envelope,
            PageMediaSizeName.NorthAmericaNumber9Envelope,
            PageMediaSizeName.OtherMetricItalianEnvelope,
            PageMediaSizeName.OtherMetricInviteEnvelope,
            PageMediaSizeName.NorthAmericaMonarchEnvelope,
            PageMediaSizeName.NorthAmericaPersonalEnvelope,
            PageMediaSizeName.NorthAmericaExecutive,
            PageMediaSizeName.OtherMetricFolio,
            PageMediaSizeName.NorthAmericaGermanLegalFanfold,
            PageMediaSizeName.NorthAmericaGermanStandardFanfold,
            PageMediaSizeName.JISB4,
            PageMediaSizeName.JISB5,
            PageMediaSizeName.JISB6,
            PageMediaSizeName.JapanChou3Envelope,
            PageMediaSizeName.JapanChou4Envelope,
            PageMediaSizeName.JapanHagakiPostcard,
            PageMediaSizeName.JapanKaku2Envelope,
            PageMediaSizeName.JapanKaku3Envelope,
            PageMediaSizeName.JapanYou4Envelope,
            PageMediaSizeName.JapanDoubleHagakiPostcard,
            PageMediaSizeName.NorthAmericaLegal,
            PageMediaSizeName.NorthAmericaLegalExtra,
            PageMediaSizeName.NorthAmericaLetter,
            PageMediaSizeName.NorthAmericaLetterExtra,
            PageMediaSizeName.NorthAmericaLetterPlus,
            PageMediaSizeName.NorthAmericaNote,
            PageMediaSizeName.PRC1Envelope,
            PageMediaSizeName.PRC10Envelope,
            PageMediaSizeName.PRC3Envelope,
            PageMediaSizeName.PRC4Envelope,
            PageMediaSizeName.PRC5Envelope,
            PageMediaSizeName.PRC6Envelope,
            PageMediaSizeName.PRC7Envelope,
            PageMediaSizeName.PRC8Envelope,
            PageMediaSizeName.PRC9Envelope,
            PageMediaSizeName.NorthAmericaQuarto,
            PageMediaSizeName.NorthAmericaStatement,
            PageMediaSizeName.NorthAmericaSuperA,
            PageMediaSizeName.NorthAmericaSuperB,
            PageMediaSizeName.NorthAmericaTabloid
    };
}
