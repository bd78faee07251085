// Stand-in for C1.WPF.Viewer's FlexViewer (continued, see FlexViewer.cs): the viewer hosts its
// pane (FlexViewerPane, the part that shows the document) in the "paneHost" part and hands it the
// document source; when the document has parameters it shows the parameters panel
// (ParametersView) beside the pane, with the members that panel calls (Pane, HideToolFrame,
// InputFieldWidth, MultiValueFieldHeight).
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.Document;

namespace C1.WPF.Viewer
{
    public partial class FlexViewer
    {
        private readonly Frame _paramsFrame = new Frame { NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden, Visibility = Visibility.Collapsed };
        private ParametersView _paramsView;
        private double _inputFieldWidth = 200;
        private double _multiValueFieldHeight = 60;

        /// <summary>
        /// The pane that shows the document.
        /// </summary>
        public FlexViewerPane Pane { get; } = new FlexViewerPane();

        /// <summary>
        /// The width of the parameters panel's inputs.
        /// </summary>
        public double InputFieldWidth
        {
            get { return _inputFieldWidth; }
            set
            {
                _inputFieldWidth = value;
                _paramsView?.UpdateInputFieldWidth(value);
            }
        }

        /// <summary>
        /// The height of the parameters panel's multi-value inputs.
        /// </summary>
        public double MultiValueFieldHeight
        {
            get { return _multiValueFieldHeight; }
            set
            {
                _multiValueFieldHeight = value;
                _paramsView?.UpdateMultiValueFieldHeight();
            }
        }

        partial void HostPane()
        {
            if (_paneHost == null)
                return;
            (Pane.Parent as Panel)?.Children.Clear();
            var dock = new DockPanel();
            DockPanel.SetDock(_paramsFrame, Dock.Left);
            dock.Children.Add(_paramsFrame);
            dock.Children.Add(Pane);
            _paneHost.Child = dock;
            Pane.PropertyChanged -= Pane_PropertyChanged;
            Pane.PropertyChanged += Pane_PropertyChanged;
        }

        partial void OnDocumentSourceChanged(C1DocumentSource value)
        {
            Pane.DocumentSource = value;
        }

        partial void FocusPaneContent()
        {
            Pane.FocusFirstElement();
        }

        private void Pane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FlexViewerPane.HasParameters) && Pane.HasParameters)
            {
                if (_paramsView == null)
                    _paramsView = new ParametersView { Viewer = this };
                _paramsView.Update(Pane.DocumentSource);
                _paramsFrame.Navigate(_paramsView);
                _paramsFrame.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Closes the parameters panel.
        /// </summary>
        internal void HideToolFrame()
        {
            _paramsFrame.Visibility = Visibility.Collapsed;
        }
    }
}
