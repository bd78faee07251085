/*
 * Supplies property grid editors for a color and a string choice. The color editor shows a hex
 * color box. When the box gains focus, a modal dialog opens with a color form bound to the box,
 * and only OK copies the chosen color back and reports a new solid brush. The combo editor fills a
 * drop-down from a fixed string list, binds its selection two-way to a member of the edited object
 * and reports each change. Both editors store their handler in the control's Tag during Attach so
 * Detach can unsubscribe it, so Attach must run first on a control.
 */
using C1.WPF.ColorPicker;
using C1.WPF.Core;
using C1.WPF.Docking;
using C1.WPF.Input;
using C1.WPF.PropertyGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Win32;

namespace VeltaZa;


#region DataContext
/// <summary>
/// PropertyGridで使用するデータクラス
/// </summary>
public class Item
{
    public Color Col { get; set; }
    public string Name { get; set; }
}
#endregion

#region Editors
#region CustomColorEditor
/// <summary>
/// ColorPicker編集用のプロパティエディタ。
/// </summary>
public class CustomColorEditor : BaseEditor<Brush, C1HexColorBox>
{
    /// <summary>
    /// Read only in Create, so changing it later does not affect boxes already created.
    /// </summary>
    public bool ShowSharpPrefix { get; set; } = false;

    public override C1HexColorBox Create(C1PropertyGrid parent)
    {
        var editorObj = new C1HexColorBox
        {
            ShowSharpPrefix = ShowSharpPrefix,
        };

        ApplyEditorStyleProperties(parent, editorObj);

        return editorObj;
    }

    public override void Attach(C1HexColorBox hexColorBox,
        PropertyGroup group, Action<C1HexColorBox, object> valueChanged)
    {
        // A null value from the group shows Transparent instead of failing.
        hexColorBox.Color = (group.GetValue<SolidColorBrush>() is var brush && brush is not null) ?
                          brush.Color : Colors.Transparent;

        // Runs on every focus gain and builds a fresh window and form each time, so nothing
        // carries over between openings.
        RoutedEventHandler colorPickerOpen = (sender, args) =>
        {
            // カラーピッカーダイアログを開く。
            var dlg = new C1Window();
            var color_applier = new CustomColorForm();

            // カラーピッカーのColorPropertyをC1HexColorBoxコントロールのColorプロパティと双方向にバインドする。
            // ソースへの反映は明示的に行う。
            var issuer = new Binding("Color")
            {
                Mode = BindingMode.TwoWay, // 双方向でバインド
                Source = hexColorBox,
                ValidatesOnExceptions = true,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            // With the explicit trigger, picks in the form stay local until OK, and Cancel leaves
            // the box's color unchanged.
            color_applier.SetBinding(CustomColorForm.ColorProperty, issuer);

            // OKボタンを押下した場合はプロパティを更新
            color_applier.OKClicked += (s, e) =>
            {
                // カラーピッカーのColorPropertyにバインドされているプロパティを更新する。
                color_applier.GetBindingExpression(CustomColorForm.ColorProperty).UpdateSource();

                dlg.Close();
                // UpdateSource has already run, so the box holds the chosen color; a new brush is
                // built from it and reported.
                valueChanged?.Invoke(hexColorBox, ((SolidColorBrush)new SolidColorBrush(hexColorBox.Color)));
            };

            // キャンセルした場合はダイアログを閉じる
            color_applier.CancelClicked += (s, w) =>
            {
                dlg.Close();
            };

            // Uses the first property's display name as the title; an empty group makes First
            // throw.
            dlg.Header = ((MemberAttribute)group.Properties.First()).DisplayName;
            dlg.Content = color_applier;
            dlg.Width = 300;
            dlg.Height = 300;
            dlg.ShowMaximizeButton = false;
            dlg.ShowMinimizeButton = false;
            dlg.CenterOnScreen();
            dlg.ShowModal();
        };

        hexColorBox.GotFocus += colorPickerOpen;
        // Tag keeps the exact delegate that Detach must remove; if something else overwrites Tag
        // before Detach, the handler stays attached.
        hexColorBox.Tag = colorPickerOpen;
    }

    public override void Detach(C1HexColorBox hexColorBox, PropertyGroup group)
    {
        var handler = hexColorBox.Tag as RoutedEventHandler;
        hexColorBox.GotFocus -= handler;
    }
}
#endregion

#region CustomComboBoxEditor
/// <summary>
///  ComboBoxEditor編集用のプロパティエディタ。
/// </summary>
/// <param name="itemsSource"></param>
public class CustomComboBoxEditor : BaseEditor<string, C1ComboBox>
{
    /// <summary>
    /// Keeps the caller's list, and every combo created by this editor gets it as its item source.
    /// </summary>
    private List<string> _itemsSource;


    public CustomComboBoxEditor(List<string> itemsSource)
    {
        _itemsSource = itemsSource;
    }

    public override C1ComboBox Create(C1PropertyGrid parent)
    {
        var editorObj = new C1ComboBox();
        editorObj.ItemsSource = _itemsSource;

        ApplyEditorStyleProperties(parent, editorObj);

        return editorObj;
    }

    private enum EditorTypes
    {
        Align
    }

    public override void Attach(C1ComboBox comboBox, PropertyGroup group, Action<C1ComboBox, object> valueChanged)
    {

        var value = group.GetValue<string>();
        comboBox.SelectedItem = value;

        // The first selected object must be a FlexTextBox; otherwise the as cast gives null and
        // reading Align throws.
        var editorType = (((MemberAttribute)group.Properties[0]).SelectedObject as FlexTextBox).Align;

        //1. BindingクラスでSourceオブジェクトとその値を初期化
        var savebinding = new Binding(((MemberAttribute)group.Properties[0]).MemberName); //バインド対象の値
        savebinding.Mode = BindingMode.TwoWay; //双方向でバインド
        // Source and path both come from the first property, so with several objects selected only
        // the first one receives the choice.
        savebinding.Source = ((MemberAttribute)group.Properties[0]).SelectedObject;

        //2. Comboの選択オブジェクトをSourceオブジェクトにバインドする
        comboBox.SetBinding(C1ComboBox.SelectedItemProperty, savebinding);

        //3. 選択変更をプロパティグリッドに通知する処理
        EventHandler<PropertyChangedEventArgs<object>> handler = (s, e) =>
        {
            valueChanged?.Invoke(comboBox, comboBox.SelectedItem);
        };
        comboBox.SelectedItemChanged += handler;
        comboBox.Tag = handler;
    }

    public override void Detach(C1ComboBox comboBox, PropertyGroup group)
    {
        var handler = comboBox.Tag as EventHandler<PropertyChangedEventArgs<object>>;
        comboBox.SelectedItemChanged -= handler;
        // Replacing the two-way binding stops later selection changes from writing into the object
        // last edited.
        BindingOperations.SetBinding(comboBox, C1ComboBox.SelectedItemProperty, new Binding() { Mode = BindingMode.OneWay });
    }
}
#endregion
#endregion
