/*
 * Builds and drives the viewer pane's thumbnail strip: a scroll viewer that hosts a flow panel
 * with one thumbnail element for each page holder that has a page element. Thumbnail images are
 * rendered by a background worker. Elements are queued together with their page index in a set, so
 * each page waits in the queue at most once. Each OnDoWork call draws one thumbnail, preferring
 * those inside the viewport, and raises a flag that a timer tick turns into a panel repaint. The
 * queue and the set are shared with the worker under _extraSync, and CreateThumbsViewer must run
 * first because it creates the viewer, the panel and the queues.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using C1.WPF.Document;
using C1.WPF.Document.Util;
using C1.WPF.DxToolkit;
using C1.Util.DX;
using C1.Util.DX.DirectWrite;
using System.Windows.Threading;
using System;

namespace C1.WPF.Viewer
{	
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, C1.Document.IC1HighlightingManager
    {
        /// <summary>
        /// Sets the pane's internal busy flag for as long as the object lives; used in a using
        /// block, Dispose clears the flag even when the body throws.
        /// </summary>
        internal class BusySection : IDisposable
        {
            private FlexViewerPane _pane;
            public BusySection(FlexViewerPane pane)
            {
                pane.BusyInternal = true;
                _pane = pane;
            }

            #region IDisposable Members

            public void Dispose()
            {
                _pane.BusyInternal = false;
            }

            #endregion
        }

        private void CreateThumbsViewer(DxGridPanel hg)
        {
            _thumbViewer = new DxScrollViewer();
            _thumbViewer.BackColor = new ColorF(ThumbAreaBackColor);
            _thumbViewer.DoubleBuffered = true;
            _thumbViewer.Visible = false;
            _thumbViewer.ZoomingEnabled = false;
            _thumbViewer.ScrollOffsetChanged += new EventHandler(svScrollOffsetChanged);
            _thumbViewer.ScrollExtentChanged += new EventHandler(svScrollExtentChanged);
            _thumbViewer.Padding.Update((float)_thumbAreaPadding.Left, (float)_thumbAreaPadding.Top, (float)_thumbAreaPadding.Right, (float)_thumbAreaPadding.Bottom);
            hg.AddElement(_thumbViewer, 0, 0);

            _thumbPanel = new ThumbFlowPanel(this);
            // Only the scroll axis is stretched, and the flow follows it: left to right for
            // horizontal scrolling, top down for vertical.
            if (_thumbScrollDirection == FlexViewerThumbScrollDirection.Horizontal)
            {
                _thumbViewer.HorizontalAlignment = DxAlignment.Spread;
                _thumbPanel.FlowDirection = DxFlowDirection.LeftToRight;
            }
            else
            {
                _thumbViewer.VerticalAlignment = DxAlignment.Spread;
                _thumbPanel.FlowDirection = DxFlowDirection.TopDown;
            }

            // Creates the draw queue and hooks the timer, so it must run before any thumbnail is
            // enqueued.
            InitThumbAsyncDrawing();
        }

        private void InitThumbnails()
        {
            // Pending drawing is cancelled first so the worker does not render elements from the
            // collection being cleared.
            ClearThumbsToDraw();

            var thumbColl = _thumbPanel.Elements;
            thumbColl.Clear(true);
            for (int i = _pageHolders.Count, j = 0; j < i; j++)
            {
                C1PageHolder ph = _pageHolders[j];
                if (ph.PageElement != null)
                    thumbColl.Add(new ThumbElement(this, ph));
            }
        }

        private void ScrollToThumbPage(int pageIndex)
        {
            int cnt = _thumbPanel.Elements.Count;
            if (cnt > 0)
            {
                // Clamps out-of-range indices; with 5 thumbnails, 7 becomes 4 and -2 becomes 0. An
                // empty panel leaves the scroll position unchanged.
                if (pageIndex >= cnt)
                    pageIndex = cnt - 1;
                if (pageIndex < 0)
                    pageIndex = 0;

                DxElement te = _thumbPanel.Elements[pageIndex];
                _thumbViewer.ScrollIntoView(te, (float)_linkOverpan.Width, (float)_linkOverpan.Height, _lastThumbOffset);
            }
        }

        internal C1DXGraphics ThumbExtraGraphics
        {
            get { return _thumbExtraGraphics; }
        }

        private void InitThumbAsyncDrawing()
        {
            _thumbsToDraw = new Queue<ThumbElement>();
			_thumbIndices = new HashSet<int>();

			_timer.Tick += new System.EventHandler(Timer_CheckThumbInvalidate);
        }

		private void Timer_CheckThumbInvalidate(object sender, System.EventArgs e)
		{
			// The worker only sets the flag, and the repaint happens here, so several finished
			// thumbnails share one Invalidate.
			if (_invalidateThumbPanel)
			{
				_invalidateThumbPanel = false;
				_thumbPanel.Invalidate();
			}
		}

        internal void ClearThumbsToDraw()
        {
            lock (_extraSync)
            {
                _thumbsToDraw.Clear();
                _thumbIndices.Clear();
            }
            // Dropping the flag also discards a repaint that is still pending.
            StopExtraThread();
            _invalidateThumbPanel = false;
        }

        internal static void ClearThumbImages(DxElementCollection coll)
        {
            // Casts every element, so the collection must hold only ThumbElement items.
            for (int i = coll.Count, j = 0; j < i; j++)
            {
                ((ThumbElement)coll[j]).PageHolder.ClearThumbImage();
            }
        }

        internal void EnqueueThumbToDraw(ThumbElement te)
        {
            int tdc = 0;
            lock (_extraSync)
            {
                int pi = te.PageHolder.PageIndex;
                // A page stays in the set until the worker has drawn it, so requests that arrive
                // while it waits or draws are ignored.
                if (!_thumbIndices.Contains(pi))
                {
                    _thumbsToDraw.Enqueue(te);
                    _thumbIndices.Add(pi);
                }
                tdc = _thumbsToDraw.Count;
            }
            // The count can be zero when the page is being drawn already; the worker is then not
            // woken.
            if (tdc > 0)
            {
                EnsureExtraThreadRunning();
            }
        }

        protected override bool OnDoWork()
        {
            ThumbElement te = null;
            lock (_extraSync)
            {
                float vw = _thumbViewer.Width, vh = _thumbViewer.Height;
                // Rotates through the queue at most once, sending each element outside the
                // viewport to the tail and taking the first that overlaps it. If none does, the
                // last pass takes the head anyway: queue A,B,C, all hidden, goes round to A,B,C
                // and A is drawn. An empty queue gives tdc = -1, so te stays null.
                int tdc = _thumbsToDraw.Count - 1;
                for (int j = 0; j <= tdc; j++)
                {
                    te = _thumbsToDraw.Dequeue();
                    RectF bounds;
                    if (_thumbViewer.GetChildBounds(te.PagePreview, false, out bounds))
                    {
                        if (bounds.Bottom > 0 && bounds.Y < vh && bounds.Right > 0 && bounds.X < vw)
                        {   // enqueued element is still visible - do the drawing
                            break;
                        }
                    }
                    _thumbsToDraw.Enqueue(te);
                    if (j == tdc)   // need at least one to break - can be invisible
                        te = _thumbsToDraw.Dequeue();
                }
            }

            if (te == null)
                return false;

            // Created lazily on the host's extra D2D device for use by the worker, and disposed in
            // OnRunWorkerCompleted.
            if (_thumbExtraGraphics == null)
            {
                IDxHostControl host = this;
                _thumbExtraGraphics = new C1DXGraphics(null, host.D2DExtraDevice, host.D2DExtraFactory, host.WICFactory, (Factory)host.DWFactory);
            }

            te.PagePreview.UpdateThumbImage();

            lock (_extraSync)
            {
                // Freeing the index only after drawing lets this page be queued again.
                _thumbIndices.Remove(te.PageHolder.PageIndex);
            }
            _invalidateThumbPanel = true;
            return true;
        }

        protected override void OnRunWorkerCompleted()
        {
            if (_thumbExtraGraphics != null)
            {
                _thumbExtraGraphics.Dispose();
                _thumbExtraGraphics = null;
            }
        }
    }
}
