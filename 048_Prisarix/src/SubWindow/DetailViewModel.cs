/*
 * Wraps a DetailMain model for a detail panel and exposes style values and commands to the view.
 * The constructor reads padding, background and font size from the model's display property, then
 * subscribes each handled command so that it forwards to the model. Button clicks go straight to
 * the model. Category selection needs the login account's Config securable and a numeric id. Combo
 * box focus rebinds that box's item source for its display term. Dispose tears down the
 * subscriptions and the model once.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using Prisarix.Core;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using DryIoc;
using Reactive.Bindings.Extensions;
using System.Windows.Controls;
using System.Windows;

namespace Prisarix.SubWindow;

public class DetailViewModel : NotifyBase, IDisposable
{
    #region IDisposable

    #region メンバ

    private bool disposedValue;

    #endregion

    #region プロパティ

    public DetailMain Model { get; }
    public InfoInterface Info { get; }
    public Action CloseAction { get; set; }
    /// <summary>
    /// Resolved from the DryIoc container when the view model is built, so IAccountMain must
    /// already be registered.
    /// </summary>
    public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();

    public ReactiveProperty<string> Text1 { get; set; } = new ReactiveProperty<string>();


    public ReactiveProperty<decimal> Number1 { get; set; } = new ReactiveProperty<decimal>();



    public ReactiveProperty<bool> Check1 { get; set; } = new ReactiveProperty<bool>();




    public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();
    public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
    public ReactivePropertySlim<Thickness> DetailPadding { get; set; } = new ReactivePropertySlim<Thickness>(new Thickness());
    public ReactivePropertySlim<System.Windows.Media.Brush> Background { get; set; } = new ReactivePropertySlim<System.Windows.Media.Brush>();
    public ReactivePropertySlim<double> FontSize { get; set; } = new ReactivePropertySlim<double>();

    #endregion


    #region コマンド

    public ReactiveCommand ButtonClick { get; } = new ReactiveCommand();
    public ReactiveCommand CategorySelectorCommand { get; } = new ReactiveCommand();
    public ReactiveCommand<object> ComboBoxFocus { get; } = new ReactiveCommand<object>();


    #endregion

    #region ファイル内プロパティ

    /// <summary>
    /// Holds every command subscription made in the constructor, so all of them end together in
    /// Dispose(bool).
    /// </summary>
    private CompositeDisposable Disposable { get; } = new();

    #endregion

    #endregion

    #region コンストラクタ

    public DetailViewModel(DetailMain model)
    {
        Model = model;
        Info = Model.InfoAZ;

        #region Styleの設定

        // Styling applies only when the display property is a DetailProperty; otherwise padding
        // stays zero, background null and font size 0.
        if (Model.DisplaySet.UIEx.DisplayProperty is DetailProperty uiEx)
        {
            DetailPadding.Value = uiEx.Padding;

            if (!string.IsNullOrEmpty(uiEx.BackgroundS))
                Background.Value = Globals.GetSolidColorBrush(uiEx.BackgroundS);
            // A NaN, zero or negative size is skipped and leaves FontSize at its default.
            if (!double.IsNaN(uiEx.FontSize) && uiEx.FontSize > 0)
                FontSize.Value = uiEx.FontSize;
        }

        #endregion
        #region コマンドのSubsctibe


        ButtonClick
            .Subscribe(x => Click(x))
            .AddTo(Disposable);

        CategorySelectorCommand
            .Subscribe(x => CategorySelector(x))
            .AddTo(Disposable);

        ButtonClose
            .Subscribe(_ => Close())
            .AddTo(Disposable);

        ComboBoxFocus
            .Subscribe(x => ComboBoxFocus_ChangeItems(x))
            .AddTo(Disposable);

        #endregion

    }

    #endregion

    #region メソッド

    #region コントロール

    private void ComboBoxFocus_ChangeItems(object x)
    {

        // The type comparison is exact, so arguments of a class derived from RoutedEventArgs are
        // ignored.
        if (x.GetType() != typeof(RoutedEventArgs))
        {
            return;
        }
        // Only a source of exactly ComboBox passes; derived combo box types return early.
        if (((RoutedEventArgs)x).OriginalSource.GetType() != typeof(ComboBox))
        {
            return;
        }
        // The combo box Tag carries the display term id as text, which int.Parse turns into the
        // number to look up.
        var displayTermId = int.Parse(((ComboBox)((RoutedEventArgs)x).OriginalSource).Tag.ToString());
        var displayTerm = Model.Context.DisplayTerms.FirstOrDefault(x => x.Id == displayTermId);
        // "Category" is removed from the term name, so a term named CategoryColor passes Color. If
        // no info interface matches, the null-conditional call skips the rebinding.
        EntityUtils.GetInfoInterfaceOnDisplayTerm(Info, displayTerm)?.ChangeItemSourceBinding(displayTerm.TermName.ToString().Replace("Category", ""), Model.Context);
    }

    #endregion

    #region Button系

    private void Click(object x)
    {
        Model.XAMLButtonClick(x);
    }

    private void CategorySelector(object displayTermId)
    {
        // Accounts whose role lacks the Config securable are ignored without any message.
        if (!AccountMainInstance.LoginAccount.Role.Securables.Config)
        {
            return;
        }

        // The parameter is cast to string, and text that is not an integer ends the call.
        if(!int.TryParse((string)displayTermId, out int intDisplayTermId))
        {
            return;
        }

        Model.SelectCategory(Info, intDisplayTermId);
    }

    #endregion

    #region Borderのボタン類

    private void Close()
    {
        CloseAction?.Invoke();
    }

    #endregion
    #endregion

    #region IDisposable

    #region メソッド

    /// <summary>
    /// disposedValue makes repeated calls do nothing. Subscriptions are disposed before the model,
    /// so no command handler runs against a disposed model.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();

                // イベント解除
                CloseAction = null;
                Model.Dispose();
            }

            disposedValue = true;
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    #endregion

}
