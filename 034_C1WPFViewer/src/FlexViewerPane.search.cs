/*
 * Owns the text search manager for the current document source and finishes its asynchronous find
 * operations. Completion callbacks are marshalled to the UI thread, skipped when cancelled or when
 * the source has changed, and errors are reported through OnOperationError. A queued search or
 * reset takes priority over the result. Otherwise a miss sets status text, a backward search
 * continues, and a hit is highlighted and scrolled into view.
 */
using System;
using System.Windows;
using C1.WPF.Document;
using C1.Document;
using System.Text;
using C1.WPF.DxToolkit;
using C1.Util.DX;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Security;
using System.Security.Permissions;
using System.Windows.Controls;
using System.IO.Packaging;
using C1.Util.Common.Licensing;
using System.Diagnostics.CodeAnalysis;
using C1.Document.Util;

namespace C1.WPF.Viewer
{
    partial class FlexViewerPane
    {
        private void CreateSearchManager()
        {
            _textSearchManager = new C1TextSearchManager(_docSource);
            _textSearchManager.FindActionCompleted += FindActionCompleted;
        }

        /// <summary>
        /// Unsubscribes before disposing, so no completion reaches the pane afterwards.
        /// </summary>
        private void DestroySearchManager()
        {
            _searchStarted = false;
            _textSearchManager.FindActionCompleted -= FindActionCompleted;
            _textSearchManager.Dispose();
            _textSearchManager = null;
        }

        private void FindActionCompleted(object sender, FindActionCompletedEventArgs e)
        {
            if (!e.Cancelled && !IsDisposed)
            {
                var curId = _docSourceID;
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
				    if (curId == _docSourceID)
				    {
					    if (e.Error != null)
					    {
						    OnOperationError(new OperationErrorEventArgs(this, e.Error, FlexViewerErrorOperation.FindAction));
						    return;
					    }
					    OnFindCompleted(e.Position);
				    }
                }));
            }
        }

        private void OnFindCompleted(C1FoundPosition fp)
        {
            // Non-null scheduled text means a request came during the search: text runs the queued
            // search, while an empty string performs the pending reset.
            if (_scheduledSearchText != null)
            {
                if (_scheduledSearchText.Length > 0)
                {
                    SearchText(_scheduledSearchText, _scheduledMatchWholeWord, _scheduledMatchCase, _scheduledSearchUp);
                }
                else
                {
                    // _searchStarted is forced on so ResetSearch performs its full cleanup.
                    _searchStarted = true;
                    ResetSearch();
                }
            }
            else
            {
                // The flag is read and cleared first. The FindPreviousAsync it triggers completes
                // back here with the flag false, and its result is highlighted.
                var x = _thenSearchPrev;
                _thenSearchPrev = false;
                OnSearchAction(new SearchActionEventArgs(FlexViewerSearchAction.SearchCompleted));
                if (fp == null)
                {
                    StatusText = C1.WPF.Viewer.Resources.Resources.NoMatchesFound;
                }
                else
                {
                    _searchStarted = true;
                    if (x)
                    {
                        _textSearchManager.FindPreviousAsync(fp, false);
                    }
                    else
                    {
                        HighlightFoundPosition(fp);
                        StatusText = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// The match rectangle is the union of the start and end bounds: start 100,50–120,60 and
        /// end 40,70–90,80 give x 40, y 50, width 80, height 30.
        /// </summary>
        internal void HighlightFoundPosition(C1FoundPosition fp)
        {
            _textSearchManager.ActiveFoundPosition = fp;

            var page = fp.GetPage();
            var start = fp.GetStart().PageCoords.GetBounds();
            var end = fp.GetEnd().PageCoords.GetBounds();
            var l = Math.Min(start.Left, end.Left);
            var t = Math.Min(start.Top, end.Top);
            var r = Math.Max(start.Right, end.Right);
            var b = Math.Max(start.Bottom, end.Bottom);
            C1.Interop.Rect rc = new C1.Interop.Rect(l, t, r - l, b - t);

            ScrollIntoView(new NavigationTarget(page.PageIndex, RectFFromUnits(page.Document, rc)));
            _pagePanel.Invalidate();
        }

        /// <summary>
        /// Converts each coordinate from the document's measurement units to pixels unless they are
        /// already pixels, then stores the edges as floats.
        /// </summary>
        internal static RectF RectFFromUnits(C1Document doc, C1.Interop.Rect rc)
        {
            double x = rc.X, y = rc.Y, width = rc.Width, height = rc.Height;
            UnitTypeEnum unit = doc.MeasurementUnits;
            if (unit != UnitTypeEnum.Pixel)
            {
                x = Unit.Convert(x, unit, UnitTypeEnum.Pixel);
                y = Unit.Convert(y, unit, UnitTypeEnum.Pixel);
                width = Unit.Convert(width, unit, UnitTypeEnum.Pixel);
                height = Unit.Convert(height, unit, UnitTypeEnum.Pixel);
            }

            return new RectF { Left = (float)x, Top = (float)y, Right = (float)(x + width), Bottom = (float)(y + height) };
        }
    }
}
