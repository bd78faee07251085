/*
 * Presents a full-text filter as a search box plus Match case and Match whole word check boxes,
 * and keeps them in step with a FullTextFilter in both directions. User input goes from the part
 * event handlers into the filter's Text, MatchCase and MatchWholeWord and then to
 * ApplyFilterWithDelay; changes raised by the filter come back through FilterOnPropertyChanged
 * into the parts and HeaderContent. The UI is set up in OnApplyTemplate, removed on Unloaded and
 * set up again on Loaded, with IsUIInitialized tracking which state it is in. Filter subscriptions
 * are held against the instance stored in _subscribedFilter so they can be removed from that same
 * filter later.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.DataFilter.Resources;
using C1.WPF.Input;

namespace C1.WPF.DataFilter
{
    [C1Control]
    [C1TemplatePart(Name = "ChkBoxMatchCase", Type = typeof(CheckBox))]
    [C1TemplatePart(Name = "ChkBoxMatchWholeWord", Type = typeof(CheckBox))]
    [C1TemplatePart(Name = "TxtSearchBox", Type = typeof(TextBox))]
    [TemplatePart(Name = "ChkBoxMatchCase", Type = typeof(CheckBox))]
    [TemplatePart(Name = "ChkBoxMatchWholeWord", Type = typeof(CheckBox))]
    [TemplatePart(Name = "TxtSearchBox", Type = typeof(TextBox))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class FullTextFilterPresenter : C1View, IFilterPresenter, ILocalizable
    {
        [C1DependencyProperty]
        private FullTextFilter _filter;

        [C1DependencyProperty]
        private object _headerContent;

        [C1DependencyProperty]
        private string _text;

        [C1DependencyProperty]
        private bool _matchCase;

        [C1DependencyProperty]
        private bool _matchWholeWord;

        private CheckBox _elementChkBoxMatchCase;
        private CheckBox _elementChkBoxMatchWholeWord;
        private TextBox _elementTxtSearchBox;
        private FullTextFilter _subscribedFilter;

        #region ** dependency properties

        public static readonly DependencyProperty FilterProperty = DependencyPropertyEx.Register<FullTextFilterPresenter, FullTextFilter>(
            "Filter", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty HeaderContentProperty = DependencyPropertyEx.Register<FullTextFilterPresenter, object>(
            "HeaderContent", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty TextProperty = DependencyPropertyEx.Register<FullTextFilterPresenter, string>(
            "Text", null, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty MatchCaseProperty = DependencyPropertyEx.Register<FullTextFilterPresenter, bool>(
            "MatchCase", false, null, (c, o, n) => { }, null, false);

        public static readonly DependencyProperty MatchWholeWordProperty = DependencyPropertyEx.Register<FullTextFilterPresenter, bool>(
            "MatchWholeWord", false, null, (c, o, n) => { }, null, false);
        #endregion

        #region ** event handlers

        /// <summary>
        /// Loaded and Unloaded can fire more than once for one instance, so this pairs with
        /// OnUnloaded to restore what it removed.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!IsUIInitialized)
            {
                // A presenter loaded again after unloading keeps its applied template, so its UI is
                // set up again here.
                if (!ApplyTemplate() && _elementTxtSearchBox != null)
                {
                    // ApplyTemplate returning true means OnApplyTemplate has just run and set up
                    // the UI itself, and a null search box means the template supplied no parts,
                    // so both cases are skipped.
                    IsUIInitialized = true;
                    InitializeUI();
                }
            }
        }

        /// <summary>
        /// Removing the handlers while out of the visual tree means the filter's event lists stop
        /// holding delegates to this presenter until it is loaded again.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!IsUIInitialized)
            {
                return;
            }

            FinalizeUI();
            IsUIInitialized = false;
        }

        /// <summary>
        /// Unlike the range presenters, this only removes handlers and does not dispose, and it
        /// leaves IsUIInitialized as it was, so a later Unloaded or Dispose runs FinalizeUI once
        /// more.
        /// </summary>
        void IFilterPresenter.FinalizeUI()
        {
            FinalizeUI();
        }

        private bool IsUIInitialized { get; set; }

        private void SubscribeFilterEvents()
        {
            // Filter must be non-null at this point; the instance is remembered so the handlers
            // come off this same filter even if Filter is later replaced.
            _subscribedFilter = Filter;
            _subscribedFilter.AttachedStateChanged += FilterOnAttachedStateChanged;
            _subscribedFilter.PropertyChanged += FilterOnPropertyChanged;
        }

        private void UnsubscribeFilterEvents()
        {
            // _subscribedFilter is not cleared, so a Detached event followed by FinalizeUI
            // unsubscribes twice; removing a handler that is no longer attached leaves the event
            // unchanged.
            if (_subscribedFilter != null)
            {
                _subscribedFilter.AttachedStateChanged -= FilterOnAttachedStateChanged;
                _subscribedFilter.PropertyChanged -= FilterOnPropertyChanged;
            }
        }

        /// <summary>
        /// Does nothing before the template is applied. The search box is cast to C1TextBox, so a
        /// TxtSearchBox part of another TextBox type throws InvalidCastException here, and both
        /// check boxes must exist whenever the search box does.
        /// </summary>
        public void ImplementLocalization()
        {
            if (_elementTxtSearchBox != null)
            {
                ((C1TextBox)_elementTxtSearchBox).Placeholder = C1.WPF.DataFilter.Resources.Resources.FilterPlaceholderText;
                _elementChkBoxMatchCase.Content = C1.WPF.DataFilter.Resources.Resources.MatchCase;
                _elementChkBoxMatchWholeWord.Content = C1.WPF.DataFilter.Resources.Resources.MatchWholeWord;
            }
        }

        private async void ElementChkBoxMatchWholeWordOnClick(object sender, RoutedEventArgs e)
        {
            // A null IsChecked, the indeterminate state of a three-state check box, counts as
            // unchecked.
            Filter.MatchWholeWord = _elementChkBoxMatchWholeWord.IsChecked.HasValue &&
                                    _elementChkBoxMatchWholeWord.IsChecked.Value;
            // Each click starts its own ApplyFilterWithDelay call, even if an earlier one has not
            // finished.
            await Filter.ApplyFilterWithDelay();
        }

        private async void ElementChkBoxMatchCaseOnClick(object sender, RoutedEventArgs e)
        {
            // Unchecked or indeterminate sets MatchCase to false before the delayed apply.
            Filter.MatchCase = _elementChkBoxMatchCase.IsChecked.HasValue && _elementChkBoxMatchCase.IsChecked.Value;
            await Filter.ApplyFilterWithDelay();
        }

        private async void ElementTxtSearchBoxOnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Stops a loop: when the filter's Text changes, FilterOnPropertyChanged writes it into
            // the search box, which raises TextChanged; since the texts then match, the filter is
            // neither set nor applied again. For example, a filter Text set to "abc" lands in the
            // box and the handler returns here.
            if (_elementTxtSearchBox.Text == Filter.Text)
            {
                return;
            }

            Filter.Text = _elementTxtSearchBox.Text;
            await Filter.ApplyFilterWithDelay();
        }

        private void FilterOnAttachedStateChanged(object sender, AttachedFilterState e)
        {
            // Only Detached matters; unlike the range presenter, detaching just removes the filter
            // events and keeps the parts and their handlers.
            if (e != AttachedFilterState.Detached)
            {
                return;
            }

            UnsubscribeFilterEvents();
        }

        private void FilterOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names not listed are ignored. Each case copies one filter value into the
            // matching part, so these cases need the template parts to be present.
            switch (e.PropertyName)
            {
                case "HeaderText":
                    // The header shows ActualHeaderText, not the HeaderText value whose change was
                    // raised.
                    HeaderContent = Filter.ActualHeaderText;
                    break;
                case "Text":
                    _elementTxtSearchBox.Text = Filter.Text;
                    break;
                case "MatchWholeWord":
                    _elementChkBoxMatchWholeWord.IsChecked = Filter.MatchWholeWord;
                    break;
                case "MatchCase":
                    _elementChkBoxMatchCase.IsChecked = Filter.MatchCase;
                    break;
                case "ShowMatchCase":
                    _elementChkBoxMatchCase.Visibility = Filter.ShowMatchCase ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "ShowMatchWholeWord":
                    _elementChkBoxMatchWholeWord.Visibility = Filter.ShowMatchWholeWord
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                    break;
            }
        }
        #endregion

        static FullTextFilterPresenter()
        {
            // Makes the default style lookup use this type as the key, so the presenter's own
            // template is found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FullTextFilterPresenter), new FrameworkPropertyMetadata(typeof(FullTextFilterPresenter)));
        }

        public FullTextFilterPresenter()
        {
            SA3.LicenseHelper.Validate(typeof(FullTextFilterPresenter), this);
            // Loaded and Unloaded are hooked here once for the instance, not per template.
            InitializeModel();
        }

        /// <summary>Builds the visual tree for the presenter when a new template is applied.</summary>
        public override void OnApplyTemplate()
        {
            // Applying a template again first removes the handlers from the old parts and filter
            // so none are left on elements being replaced.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;

            // The parts are looked up by name; InitializeUI uses all three without null checks, so
            // each must exist with the declared type.
            _elementChkBoxMatchCase = GetTemplateChild("ChkBoxMatchCase") as CheckBox;
            _elementChkBoxMatchWholeWord = GetTemplateChild("ChkBoxMatchWholeWord") as CheckBox;
            _elementTxtSearchBox = GetTemplateChild("TxtSearchBox") as TextBox;

            InitializeUI();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on the first Dispose(true); base.Dispose is called in
            // every case.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    // With the part references cleared, OnLoaded and ImplementLocalization both
                    // see a presenter without parts and skip their work from here on.
                    _elementChkBoxMatchCase = null;
                    _elementChkBoxMatchWholeWord = null;
                    _elementTxtSearchBox = null;
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeModel()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void InitializeUI()
        {
            // Subscribing first means the filter must already be set when the template is applied.
            SubscribeFilterEvents();

            // Visibility is read from the filter once here; later changes arrive through the
            // ShowMatchCase and ShowMatchWholeWord cases of FilterOnPropertyChanged.
            _elementChkBoxMatchCase.Visibility = Filter.ShowMatchCase ? Visibility.Visible : Visibility.Collapsed;
            // The parts are bound to the presenter's own MatchCase, MatchWholeWord and Text
            // properties, while the Click and TextChanged handlers below push user edits into the
            // filter.
            BindingEx.SetBinding(_elementChkBoxMatchCase, ToggleButton.IsCheckedProperty, this, nameof(MatchCase), BindingMode.Default, null, true);
            _elementChkBoxMatchWholeWord.Visibility = Filter.ShowMatchWholeWord ? Visibility.Visible : Visibility.Collapsed;
            BindingEx.SetBinding(_elementChkBoxMatchWholeWord, ToggleButton.IsCheckedProperty, this, nameof(MatchWholeWord), BindingMode.Default, null, true);
            BindingEx.SetBinding(_elementTxtSearchBox, TextBox.TextProperty, this, nameof(Text), BindingMode.Default, null, true);

            // These three handlers are removed in FinalizeUI only while IsUIInitialized is true,
            // so the flag must stay set from here until that call.
            _elementChkBoxMatchCase.Click += ElementChkBoxMatchCaseOnClick;
            _elementChkBoxMatchWholeWord.Click += ElementChkBoxMatchWholeWordOnClick;
            _elementTxtSearchBox.TextChanged += ElementTxtSearchBoxOnTextChanged;
        }

        private void FinalizeUI()
        {
            // Filter events are removed from the filter they were added to, whether or not the UI
            // is initialized. Part handlers are removed only while initialized, because the parts
            // are read in OnApplyTemplate.
            UnsubscribeFilterEvents();

            if (IsUIInitialized)
            {
                _elementChkBoxMatchCase.Click -= ElementChkBoxMatchCaseOnClick;
                _elementChkBoxMatchWholeWord.Click -= ElementChkBoxMatchWholeWordOnClick;
                _elementTxtSearchBox.TextChanged -= ElementTxtSearchBoxOnTextChanged;
            }
        }

        /// <summary>
        /// Registered without a change callback, so replacing the filter while the UI is set up
        /// leaves the handlers on the previous filter until FinalizeUI runs.
        /// </summary>
        public FullTextFilter Filter
        {
            get { return (FullTextFilter)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public object HeaderContent
        {
            get { return GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool MatchCase
        {
            get { return (bool)GetValue(MatchCaseProperty); }
            set { SetValue(MatchCaseProperty, value); }
        }

        public bool MatchWholeWord
        {
            get { return (bool)GetValue(MatchWholeWordProperty); }
            set { SetValue(MatchWholeWordProperty, value); }
        }
    }
}
