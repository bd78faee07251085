// Stand-in for the viewer's DirectX host control (C1.WPF.DxToolkit.DxHost and IDxHostControl):
// the WPF control that owns the Direct2D devices, a root element tree (DxElements.cs) and a
// background worker. Here the host makes the devices of the DirectX stand-in (C1.Util.DX), lays
// its tree out on each size change and runs the worker on a thread-pool thread; it creates no
// window and draws nothing.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.WIC;
using DWFactory = C1.Util.DX.DirectWrite.Factory;
using D2DSolidColorBrush = C1.Util.DX.Direct2D.SolidColorBrush;

namespace C1.WPF.DxToolkit
{
    internal interface IDxHostControl
    {
        Device D2DDevice { get; }
        Factory1 D2DFactory { get; }

        /// <summary>
        /// The device and factory of the background worker (thumbnails).
        /// </summary>
        Device D2DExtraDevice { get; }
        Factory1 D2DExtraFactory { get; }
        DWFactory DWFactory { get; }
        ImagingFactory2 WICFactory { get; }
        D2DSolidColorBrush SolidBrush { get; }

        /// <summary>
        /// Resources that do not depend on the device (text formats ...).
        /// </summary>
        object IndependentResources { get; }

        /// <summary>
        /// Whether the layout has to be done again before the next draw.
        /// </summary>
        bool DirtyLayout { get; }
    }

    public class DxHost : Control, IDisposable, IDxHostControl
    {
        readonly object _workerSync = new object();
        bool _workerRunning;
        bool _dirtyLayout = true;
        bool _arranging;
        int _presentationID;
        ToolTip _toolTip;
        Factory1 _factory, _extraFactory;
        Device _device, _extraDevice;
        ImagingFactory2 _wicFactory;
        DWFactory _dwFactory;

        public DxHost()
        {
            RootElement = new DxElement();
            RootElement.LayoutRequested = () =>
            {
                _dirtyLayout = true;
                if (!_arranging)
                    Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(InvalidateArrange));
            };
            Loaded += (s, e) => CreateDeviceResources();
            Unloaded += (s, e) => DiscardDeviceResources();
        }

        internal DxElement RootElement { get; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Whether the host is shown in a window (its handle is created).
        /// </summary>
        public bool IsHandleCreated => PresentationSource.FromVisual(this) != null;

        /// <summary>
        /// Direct2D is not available to this host.
        /// </summary>
        internal bool SupportsD2D => false;

        public bool UseWaitCursor
        {
            get { return Cursor == Cursors.Wait; }
            set { Cursor = value ? Cursors.Wait : null; }
        }

        protected virtual string WindowClassName => GetType().Name;

        /// <summary>
        /// The number of the content shown; a new number drops what was drawn for the old one.
        /// </summary>
        internal void IncPresentationID()
        {
            _presentationID++;
            _dirtyLayout = true;
            InvalidateArrange();
        }

        public virtual bool FocusFirstElement(bool last = false) => Focus();

        protected virtual void CreateDeviceResources()
        {
            _factory = Factory1.Create(FactoryType.SingleThreaded);
            _device = Device.Create(_factory);
            _extraFactory = Factory1.Create(FactoryType.MultiThreaded);
            _extraDevice = Device.Create(_extraFactory);
            _wicFactory = ImagingFactory2.Create();
            _dwFactory = DWFactory.Create(C1.Util.DX.DirectWrite.FactoryType.Shared);
        }

        protected virtual void DiscardDeviceResources()
        {
            DXUtil.Dispose(ref _device);
            DXUtil.Dispose(ref _factory);
            DXUtil.Dispose(ref _extraDevice);
            DXUtil.Dispose(ref _extraFactory);
            DXUtil.Dispose(ref _wicFactory);
            DXUtil.Dispose(ref _dwFactory);
        }

        internal virtual void NotifyMouseLeave()
        {
        }

        /// <summary>
        /// Called after each layout pass (iteration 0 first); the pane may change the zoom and
        /// ask for another pass.
        /// </summary>
        internal virtual void NotifyLayoutCompleted(int iteration)
        {
        }

        internal virtual void OnStartManipulation(TouchManipulation mp)
        {
        }

        internal virtual void OnProcessManipulation(TouchManipulation mp)
        {
        }

        internal virtual void OnPointerEvent(DxPointerEventArgs pea)
        {
        }

        /// <summary>
        /// One unit of background work; false when there is nothing left to do.
        /// </summary>
        protected virtual bool OnDoWork() => false;

        protected virtual void OnRunWorkerCompleted()
        {
        }

        internal void EnsureExtraThreadRunning()
        {
            lock (_workerSync)
            {
                if (_workerRunning)
                    return;
                _workerRunning = true;
            }
            Task.Run(() =>
            {
                try
                {
                    while (_workerRunning && OnDoWork())
                    {
                    }
                }
                finally
                {
                    lock (_workerSync)
                        _workerRunning = false;
                    OnRunWorkerCompleted();
                }
            });
        }

        internal void StopExtraThread()
        {
            lock (_workerSync)
                _workerRunning = false;
        }

        internal void UpdateCursor()
        {
            InvalidateProperty(CursorProperty);
        }

        internal void HideToolTip()
        {
            if (_toolTip != null)
                _toolTip.IsOpen = false;
        }

        /// <summary>
        /// Keeps the offset a touch pan continues from.
        /// </summary>
        internal void UpdateLastOffset(float x, float y)
        {
            LastOffsetX = x;
            LastOffsetY = y;
        }

        internal float LastOffsetX { get; private set; }
        internal float LastOffsetY { get; private set; }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            _arranging = true;
            try
            {
                RootElement.Measure(1f);
                RootElement.Arrange(0, 0, (float)arrangeBounds.Width, (float)arrangeBounds.Height, 1f);
                _dirtyLayout = false;
                NotifyLayoutCompleted(0);
            }
            finally
            {
                _arranging = false;
            }
            return size;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            NotifyMouseLeave();
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            OnPointerEvent(new DxPointerEventArgs(e.Delta));
        }

        Device IDxHostControl.D2DDevice => _device;
        Factory1 IDxHostControl.D2DFactory => _factory;
        Device IDxHostControl.D2DExtraDevice => _extraDevice;
        Factory1 IDxHostControl.D2DExtraFactory => _extraFactory;
        DWFactory IDxHostControl.DWFactory => _dwFactory;
        ImagingFactory2 IDxHostControl.WICFactory => _wicFactory;
        D2DSolidColorBrush IDxHostControl.SolidBrush => null;
        object IDxHostControl.IndependentResources => null;
        bool IDxHostControl.DirtyLayout => _dirtyLayout;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopExtraThread();
                DiscardDeviceResources();
            }
            IsDisposed = true;
        }
    }

    internal static class DxTool
    {
        /// <summary>
        /// Runs the work queued on the dispatcher (as a message loop pass does).
        /// </summary>
        internal static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }
    }
}
