// Stand-in for C1.WPF.Viewer's FlexViewer control (no file of the first commit holds it): the
// document viewer that the application's print preview (027 FlexReportView) places in its XAML.
// Members are those its callers use: DocumentSource, FocusPane, DocumentListCombo, and a template
// with the "toolFrame" part, whose page holds the report drop-down, and the "paneHost" part, where
// FlexViewer.Pane.cs puts the viewer's pane (FlexViewerPane) once the pane builds.
// The licence check that the viewer's pane runs when the viewer creates it (SA3, FlexViewerPane's
// constructor) runs here, so it stays in force on this path.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Border = System.Windows.Controls.Border;
using C1.Document;
using C1.WPF.Input;

namespace C1.WPF.Viewer
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class FlexViewer : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(
            nameof(DocumentSource), typeof(C1DocumentSource), typeof(FlexViewer),
            new PropertyMetadata(null, (d, e) => ((FlexViewer)d).OnDocumentSourceChanged((C1DocumentSource)e.NewValue)));

        private readonly C1ComboBox _documentListCombo = new C1ComboBox { MinWidth = 160, Margin = new Thickness(2) };
        private Frame _toolFrame;
        private Border _paneHost;

        public FlexViewer()
        {
            SA3.LicenseHelper.Validate(typeof(FlexViewer), this);
            var root = new FrameworkElementFactory(typeof(DockPanel));
            var frame = new FrameworkElementFactory(typeof(Frame), "toolFrame");
            frame.SetValue(DockPanel.DockProperty, Dock.Top);
            frame.SetValue(Frame.NavigationUIVisibilityProperty, System.Windows.Navigation.NavigationUIVisibility.Hidden);
            root.AppendChild(frame);
            var pane = new FrameworkElementFactory(typeof(Border), "paneHost");
            pane.SetValue(FocusableProperty, true);
            pane.SetValue(Border.BackgroundProperty, System.Windows.SystemColors.AppWorkspaceBrush);
            root.AppendChild(pane);
            Template = new ControlTemplate(typeof(FlexViewer)) { VisualTree = root };
        }

        /// <summary>
        /// The document shown: a report or another document source.
        /// </summary>
        public C1DocumentSource DocumentSource
        {
            get { return (C1DocumentSource)GetValue(DocumentSourceProperty); }
            set { SetValue(DocumentSourceProperty, value); }
        }

        /// <summary>
        /// The drop-down of the tool bar that lists the documents (reports) of the loaded file.
        /// It is shown once the tool frame has loaded its page.
        /// </summary>
        public C1ComboBox DocumentListCombo
        {
            get { return _documentListCombo; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _paneHost = GetTemplateChild("paneHost") as Border;
            _toolFrame = GetTemplateChild("toolFrame") as Frame;
            if (_toolFrame != null)
            {
                var bar = new StackPanel { Orientation = Orientation.Horizontal };
                (_documentListCombo.Parent as Panel)?.Children.Remove(_documentListCombo);
                bar.Children.Add(_documentListCombo);
                _toolFrame.Navigate(new Page { Content = bar });
            }
            HostPane();
        }

        partial void HostPane();

        partial void OnDocumentSourceChanged(C1DocumentSource value);

        partial void FocusPaneContent();

        /// <summary>
        /// Moves the keyboard focus to the document area.
        /// </summary>
        public void FocusPane()
        {
            _paneHost?.Focus();
            FocusPaneContent();
        }
    }
}
