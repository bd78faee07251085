/*
 * Drives a property-editing panel: PropertyViewModel wraps a PropertyMain model and exposes, for
 * each kind of editor, a visibility flag and an enabled flag. SetVisibility recomputes these flags
 * from the model's current display term. The constructor installs four delegates on the model so
 * it can call back into this view model. Those calls run private forwarders that invoke the view
 * model's own delegates, which the view supplies, so a reload recomputes the flags and then lets
 * the view rebuild and refresh its bindings. Dispose detaches the delegates, ends the
 * subscriptions and disposes the model. PropertyToggleConverter turns any non-null bound value
 * into true.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Config.Property
{
    /// <summary>
    /// The view model owns its model: Dispose clears the model's callbacks and then disposes the
    /// model itself.
    /// </summary>
    public class PropertyViewModel : NotifyBase , IDisposable
    {
        /// <summary>
        /// 重複して Dispose が呼び出されているかどうかを保持します。
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// The model whose TermMain.CurrentDisplayTerm decides every flag below; it is set once in
        /// the constructor and disposed together with this view model.
        /// </summary>
        public PropertyMain Model { get; }

        /// <summary>
        /// The instance created here is replaced in the constructor by one kept in two-way sync
        /// with Model.TermMain.CurrentDisplayTerm, so bindings see the synchronized one once
        /// construction ends.
        /// </summary>
        public ReactivePropertySlim<DisplayTerm> CurrentTerm { get; set; } = new ReactivePropertySlim<DisplayTerm>();
        /// <summary>
        /// Collapsed by SetVisibility whenever the current term's display type is not Term, for
        /// example for a XAML group; otherwise Visible.
        /// </summary>
        public ReactivePropertySlim<Visibility> TermTypeVisibility { get; set; } = new(Visibility.Visible);

        /// <summary>
        /// Its string parameter goes unchanged to Model.TryScript through the subscription made in
        /// the constructor.
        /// </summary>
        public ReactiveCommand<string> TryScriptCommand { get; } = new();

        /// <summary>
        /// Visible only when the current term's XAMLControlType is None; with no current term the
        /// nullable switch value is null, matches no case and gives Collapsed.
        /// </summary>
        public ReactivePropertySlim<Visibility> ControlPropertyVisibility { get; set; } = new(Visibility.Visible);
        /// <summary>
        /// False only when there is no current term; SetVisibility sets it to true first and then
        /// lowers it.
        /// </summary>
        public ReactivePropertySlim<bool> ControlPropertyIsEnabled { get; set; } = new(false);

        // ***---*** DatePickerProperty ***---***

        public ReactivePropertySlim<Visibility> DatePickerPropertyVisibility { get; set; } = new(Visibility.Visible);
        /// <summary>
        /// Each IsEnabled flag is recomputed by SetVisibility as whether the current term's UIEx
        /// holds the matching property object, independent of whether that editor is visible.
        /// </summary>
        public ReactivePropertySlim<bool> IsEnabledDatePickerProperty { get; set; } = new(false);

        // ***---*** TimeEditorProperty ***---***

        public ReactivePropertySlim<Visibility> TimeEditorPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledTimeEditorProperty { get; set; } = new(false);

        // ***---*** TextBlockProperty ***---***

        public ReactivePropertySlim<Visibility> TextBlockPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledTextBlockProperty { get; set; } = new(false);

        // ***---*** TextBoxProperty ***---***

        public ReactivePropertySlim<Visibility> TextBoxPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledTextBoxProperty { get; set; } = new(false);

        // ***---*** CheckBoxProperty ***---***

        public ReactivePropertySlim<Visibility> CheckBoxPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledCheckBoxProperty { get; set; } = new(false);

        // ***---*** ComboBoxProperty ***---***

        public ReactivePropertySlim<Visibility> ComboBoxPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledComboBoxProperty { get; set; } = new(false);

        // ***---*** ListTextBlockProperty ***---***

        public ReactivePropertySlim<Visibility> ListTextBlockPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledListTextBlockProperty { get; set; } = new(false);

        // ***---*** ButtonProperty ***---***

        public ReactivePropertySlim<Visibility> ButtonPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledButtonProperty { get; set; } = new(false);

        // ***---*** BorderProperty ***---***

        public ReactivePropertySlim<Visibility> BorderPropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledBorderProperty { get; set; } = new(false);

        // ***---*** BorderWithTitleProperty ***---***

        public ReactivePropertySlim<Visibility> BorderWithTitlePropertyVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<bool> IsEnabledBorderWithTitleProperty { get; set; } = new(false);

        // BorderPropertyOfTitle

        public ReactivePropertySlim<Visibility> BorderPropertyOfTitleVisibility { get; set; } = new(Visibility.Visible);
        public ReactivePropertySlim<Visibility> TextPropertyOfTitleVisibility { get; set; } = new(Visibility.Visible);

        public ReactivePropertySlim<Visibility> BorderPropertyOfContentVisibility { get; set; } = new(Visibility.Visible);

        /// <summary>
        /// True only when UIEx.BorderWithTitleProperty exists and holds the matching part, so all
        /// three are false when the outer object is null.
        /// </summary>
        public ReactivePropertySlim<bool> IsEnabledBorderPropertyOfTitle { get; set; } = new(false);
        public ReactivePropertySlim<bool> IsEnabledTextPropertyOfTitle { get; set; } = new(false);
        public ReactivePropertySlim<bool> IsEnabledBorderPropertyOfContent { get; set; } = new(false);
        
        // VMからモデルのコールを行う用の委譲
        public Action ReloadAction { get; set; }
        /// <summary>
        /// The view sets these delegates; a null one is skipped, because every call goes through
        /// ?.Invoke.
        /// </summary>
        public Action SetPropertyWindowTopAction { get; set; }
        public Action ClearFocusAction { get; set; }
        public Action UpdateBindingAction { get; set; }

        /// <summary>
        /// Installs the model callbacks, starts the term sync and the command subscription, and
        /// computes the first set of flags, so the flags are valid before any binding reads them.
        /// </summary>
        public PropertyViewModel(PropertyMain model)
        {
            Model = model;

            // VMからモデルのコールを行う委譲設定
            Model.ReloadAction ??= () => Reload();
            // ??= assigns only when the model's delegate is null, so callbacks that already exist
            // on the model stay in place. The lambdas read the view's delegates at call time, so a
            // view that sets them after construction is still reached.
            Model.SetPropertyWindowTopAction ??= () => SetPropertyWindowTop();
            Model.ClearFocusAction ??= () => ClearFocus();
            Model.UpdateBindingAction ??= () => UpdateBinding();

            // AddTo registers the sync with Disposable, so it ends when this view model is
            // disposed.
            CurrentTerm = Model.ToReactivePropertySlimAsSynchronized(x => x.TermMain.CurrentDisplayTerm).AddTo(Disposable);
            // Also registered with Disposable, so the command stops reaching the model after
            // Dispose.
            TryScriptCommand.Subscribe(x => TryScript(x)).AddTo(Disposable);

            // 初期化でVM側で個別に変化のないプロパティの初期化を行います
            SetVisibility();
        }

        /// <summary>
        /// The flags are recomputed before the view delegates run, so a view that rebuilds on
        /// ReloadAction already reads the new values.
        /// </summary>
        private void Reload()
        {
            SetVisibility();

            // View側が再設定している場合もあるためその場合の更新
            ReloadAction?.Invoke();
            // Runs after ReloadAction, so bindings refresh against whatever the view has just
            // rebuilt.
            UpdateBindingAction?.Invoke();
        }

        /// <summary>
        /// This method and the two forwarders below only pass the model's call on to the view's
        /// delegate of the same name.
        /// </summary>
        private void SetPropertyWindowTop()
        {
            SetPropertyWindowTopAction?.Invoke();
        }

        private void ClearFocus()
        {
            ClearFocusAction?.Invoke();
        }

        private void UpdateBinding()
        {
            UpdateBindingAction?.Invoke();
        }

        /// <summary>
        /// UIコントロールのVisibilityを乗り込みの新規対象の設定により設定いたします
        /// </summary>
        public void SetVisibility()
        {
            // Starts as true and is lowered only when there is no current term.
            ControlPropertyIsEnabled.Value = true;

            // Reset before the test so that a state left by the previous term does not carry over.
            TermTypeVisibility.Value = Visibility.Visible;
            if (Model.TermMain.CurrentDisplayTerm?.DisplayTermType == Prisarix.Core.BaseTerm.DisplayTermTypes.XAML)
            {
                // グループの場合はタイプを設定しない設定で固定に設定する
                TermTypeVisibility.Value = Visibility.Collapsed;
            }

            // A null current term falls to default and collapses the control panel, the same as
            // any control type other than None.
            switch (Model.TermMain.CurrentDisplayTerm?.XAMLControlType)
            {
                case XAMLControlTypes.None:
                    ControlPropertyVisibility.Value = Visibility.Visible;
                    break;
                default:
                    ControlPropertyVisibility.Value = Visibility.Collapsed;
                    break;
            }

            if (Model.TermMain.CurrentDisplayTerm == null)
            {
                ControlPropertyIsEnabled.Value = false;
            }

            // 選択が切り替わった場合など一度全コントロールを無効にしてから有効にする
            if (Model.TermMain.CurrentDisplayTerm?.UIEx == null)
            {
                // With no UIEx every editor stays collapsed; the else branch collapses the same
                // thirteen flags first and then shows only those the term needs.
                TextBoxPropertyVisibility.Value = Visibility.Collapsed;
                TextBlockPropertyVisibility.Value = Visibility.Collapsed;
                CheckBoxPropertyVisibility.Value = Visibility.Collapsed;
                DatePickerPropertyVisibility.Value = Visibility.Collapsed;
                ButtonPropertyVisibility.Value = Visibility.Collapsed;
                TimeEditorPropertyVisibility.Value = Visibility.Collapsed;
                ListTextBlockPropertyVisibility.Value = Visibility.Collapsed;
                ComboBoxPropertyVisibility.Value = Visibility.Collapsed;
                BorderPropertyVisibility.Value = Visibility.Collapsed;
                BorderWithTitlePropertyVisibility.Value = Visibility.Collapsed;
                BorderPropertyOfTitleVisibility.Value = Visibility.Collapsed;
                TextPropertyOfTitleVisibility.Value = Visibility.Collapsed;
                BorderPropertyOfContentVisibility.Value = Visibility.Collapsed;
            }
            else
            {
                TextBoxPropertyVisibility.Value = Visibility.Collapsed;
                TextBlockPropertyVisibility.Value = Visibility.Collapsed;
                CheckBoxPropertyVisibility.Value = Visibility.Collapsed;
                DatePickerPropertyVisibility.Value = Visibility.Collapsed;
                ButtonPropertyVisibility.Value = Visibility.Collapsed;
                TimeEditorPropertyVisibility.Value = Visibility.Collapsed;
                ListTextBlockPropertyVisibility.Value = Visibility.Collapsed;
                ComboBoxPropertyVisibility.Value = Visibility.Collapsed;
                BorderPropertyVisibility.Value = Visibility.Collapsed;
                BorderWithTitlePropertyVisibility.Value = Visibility.Collapsed;
                BorderPropertyOfTitleVisibility.Value = Visibility.Collapsed;
                TextPropertyOfTitleVisibility.Value = Visibility.Collapsed;
                BorderPropertyOfContentVisibility.Value = Visibility.Collapsed;

                // For a Term the data type picks the editors. For example, Check shows TextBlock,
                // CheckBox and ListTextBlock, while a TermType with no case leaves all of them
                // collapsed.
                if (Model.TermMain.CurrentDisplayTerm.DisplayTermType == DisplayTermTypes.Term)
                {
                    switch (Model.TermMain.CurrentDisplayTerm.TermType)
                    {
                        // Text, Int and Decimal share the same set: text box, text block and list
                        // text block.
                        case TermTypes.Text:
                            TextBoxPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case TermTypes.Int:
                            TextBoxPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case TermTypes.Decimal:
                            TextBoxPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case TermTypes.Check:
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            CheckBoxPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case TermTypes.Category:
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            ComboBoxPropertyVisibility.Value = Visibility.Visible;
                            break;
                        // Date and Time add their own picker on top of the text box, text block
                        // and list text block set.
                        case TermTypes.Date:
                            TextBoxPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            DatePickerPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case TermTypes.Time:
                            TextBoxPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            TimeEditorPropertyVisibility.Value = Visibility.Visible;
                            ListTextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Any display type other than Term hides the type selector and picks editors
                    // by XAMLControlType instead of TermType.
                    TermTypeVisibility.Value = Visibility.Collapsed;
                    switch (Model.TermMain.CurrentDisplayTerm.XAMLControlType)
                    {
                        case XAMLControlTypes.None:
                            break;
                        case XAMLControlTypes.Button:
                            ButtonPropertyVisibility.Value = Visibility.Visible;
                            TextBlockPropertyVisibility.Value = Visibility.Visible;
                            break;
                        case XAMLControlTypes.Border:
                            BorderPropertyVisibility.Value = Visibility.Visible;
                            break;
                        // BorderWithLabel shows the outer editor and all three of its part editors
                        // together.
                        case XAMLControlTypes.BorderWithLabel:
                            BorderWithTitlePropertyVisibility.Value = Visibility.Visible;
                            BorderPropertyOfTitleVisibility.Value = Visibility.Visible;
                            TextPropertyOfTitleVisibility.Value = Visibility.Visible;
                            BorderPropertyOfContentVisibility.Value = Visibility.Visible;
                            break;
                        default:
                            break;
                    }
                }

            }
            // Enabled flags come from the objects actually present, not from the term type. For
            // example, a Date term whose UIEx has a DatePickerProperty but no TextBoxProperty
            // shows both editors but enables only the date picker. A null term or UIEx makes every
            // flag false.
            var ct = Model.TermMain.CurrentDisplayTerm;
            IsEnabledTextBoxProperty.Value = ct?.UIEx?.TextBoxProperty != null;
            IsEnabledTextBlockProperty.Value = ct?.UIEx?.TextBlockProperty != null;
            IsEnabledCheckBoxProperty.Value = ct?.UIEx?.CheckBoxProperty != null;
            IsEnabledDatePickerProperty.Value = ct?.UIEx?.DatePickerProperty != null;
            IsEnabledButtonProperty.Value = ct?.UIEx?.ButtonProperty != null;
            IsEnabledTimeEditorProperty.Value = ct?.UIEx?.TimeEditorProperty != null;
            IsEnabledListTextBlockProperty.Value = ct?.UIEx?.ListTextBlockProperty != null;
            IsEnabledComboBoxProperty.Value = ct?.UIEx?.ComboBoxProperty != null;
            IsEnabledBorderProperty.Value = ct?.UIEx?.BorderProperty != null;
            IsEnabledBorderWithTitleProperty.Value = ct?.UIEx?.BorderWithTitleProperty != null;
            // The null-conditional chain stops at a missing BorderWithTitleProperty, giving false
            // for all three part flags.
            IsEnabledBorderPropertyOfTitle.Value = ct?.UIEx?.BorderWithTitleProperty?.BorderPropertyOfTitle != null;
            IsEnabledTextPropertyOfTitle.Value = ct?.UIEx?.BorderWithTitleProperty?.TextPropertyOfTitle != null;
            IsEnabledBorderPropertyOfContent.Value = ct?.UIEx?.BorderWithTitleProperty?.BorderPropertyOfContent != null;
        }

        /// <summary>
        /// XAMLControlTypeを更新いたします
        /// </summary>
        /// <param name="x"></param>
        public void ToggleCreateRemoveProperty(object x)
        {
            // The parameter is passed as its ToString text, so a null argument throws here. Reload
            // then rebuilds the flags and the view from whatever the model changed.
            Model.ToggleCreateRemoveProperty(x.ToString());
            Reload();
        }

        private void TryScript(string tryScript)
        {
            // The script text is handled entirely by the model; this view model neither checks it
            // nor reacts to its result.
            Model.TryScript(tryScript);
        }

        public void Closing()
        {
            // Passes the window's closing on to the model; nothing here is disposed by it.
            Model.Closing();
        }

        #region IDisposable

        /// <summary>
        /// このクラスで生成したすべてのマネージドなリソースを破棄します。
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// このクラスで使用しているすべてのリソースを破棄対象とします。
        /// </summary>
        /// <param name="disposing">マネージリソースを dispose する場合は true、アンマネージリソースのみを dispose する場合は false。</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The model's four delegates are cleared before anything is disposed,
                    // whichever object installed them, so the model can no longer call into this
                    // view model.
                    Model.ReloadAction = null;
                    Model.SetPropertyWindowTopAction = null;
                    Model.ClearFocusAction = null;
                    Model.UpdateBindingAction = null;
                    // Ends the CurrentTerm sync and the command subscription, and then disposes
                    // the model, which this view model owns.
                    Disposable.Dispose();
                    Model.Dispose();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// このクラスで使用しているすべてのリソースを破棄対象とします。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

    /// <summary>
    /// Turns any non-null value, such as a property object, into true and null into false, for
    /// example to drive a toggle from whether a property exists.
    /// </summary>
    [ValueConversion(typeof(bool?), typeof(bool))]
    public class PropertyToggleConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                return true;
            return false;
        }
        /// <summary>
        /// Returning Binding.DoNothing leaves the source unchanged when the target changes, so
        /// toggling in the view writes nothing back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Returning the instance itself lets XAML use the converter directly as a markup
        /// extension, without declaring it as a resource first.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
