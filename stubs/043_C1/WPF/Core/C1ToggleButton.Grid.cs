// Stand-in for the members of C1.WPF.Core's C1ToggleButton that the grid's cells set besides
// those in C1ToggleButton.cs: the brushes of the checked state, the corner radius, and a content
// for each checked state (shown in place of Content).
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public partial class C1ToggleButton
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1ToggleButton, CornerRadius>(nameof(CornerRadius), new CornerRadius());
        public static readonly DependencyProperty CheckedBackgroundProperty = DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(CheckedBackground), null);
        public static readonly DependencyProperty CheckedForegroundProperty = DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(CheckedForeground), null);
        public static readonly DependencyProperty CheckedContentProperty = DependencyPropertyEx.Register<C1ToggleButton, object>(nameof(CheckedContent), null, null, (c, o, n) => c.UpdateContent());
        public static readonly DependencyProperty UncheckedContentProperty = DependencyPropertyEx.Register<C1ToggleButton, object>(nameof(UncheckedContent), null, null, (c, o, n) => c.UpdateContent());

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Brush CheckedBackground
        {
            get { return (Brush)GetValue(CheckedBackgroundProperty); }
            set { SetValue(CheckedBackgroundProperty, value); }
        }

        public Brush CheckedForeground
        {
            get { return (Brush)GetValue(CheckedForegroundProperty); }
            set { SetValue(CheckedForegroundProperty, value); }
        }

        /// <summary>
        /// The content shown while the button is checked.
        /// </summary>
        public object CheckedContent
        {
            get { return GetValue(CheckedContentProperty); }
            set { SetValue(CheckedContentProperty, value); }
        }

        /// <summary>
        /// The content shown while the button is not checked.
        /// </summary>
        public object UncheckedContent
        {
            get { return GetValue(UncheckedContentProperty); }
            set { SetValue(UncheckedContentProperty, value); }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            UpdateContent();
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            UpdateContent();
        }

        private void UpdateContent()
        {
            var content = IsChecked == true ? CheckedContent : UncheckedContent;
            if (content != null)
                Content = content;
        }
    }
}
