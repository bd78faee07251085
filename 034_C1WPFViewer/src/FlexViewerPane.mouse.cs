/*
 * Handles pointer-driven state: the hyperlink hover cursor with its status text, word selection,
 * and drag selection from a pressed point to the current one. PressedInfo records the press, and
 * UpdateSelection begins a range only after the pointer leaves the click tolerance. Every new
 * range goes through SelectedRange, which repaints, updates HasSelection and refreshes the
 * selection commands. StopLinkCursorMode clears status text only when a hovered link put it there.
 */
using System;
using System.Windows;
using C1.WPF.Document;
using C1.Document;
using C1.WPF.DxToolkit;
using C1.Util.DX;
using System.Windows.Threading;
using System.Security.Cryptography;
using System.Security;
using System.Security.Permissions;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using C1.Document.Util;

namespace C1.WPF.Viewer
{
    partial class FlexViewerPane
    {
        internal bool LinkCursorMode
        {
            get { return _linkCursorMode; }
            set
            {
                _linkCursorMode = value;
            }
        }

        /// <summary>
        /// Without pages or while busy, link mode is stopped. In selection mode hover is ignored.
        /// Otherwise each move over a link raises HyperlinkHovered and shows the link's status text
        /// if it has any.
        /// </summary>
        internal void UpdateCursorMode(HitTestInfo hti)
        {
            // UpdateCursorMode is called from PagePanel.OnMouseMove.
            if (!_hasPages || BusyOrSettingBusy)
            {
                StopLinkCursorMode();
                return;
            }
            if (!_selectMouseMode)
            {
                var link = hti.Hyperlink;
                if (link == null)
                {
                    LinkCursorMode = false;
                }
                else
                {
                    LinkCursorMode = true;
                    HyperlinkHoveredEventArgs eventArgs = new HyperlinkHoveredEventArgs(link);
                    OnHyperlinkHovered(eventArgs);
                    if (!string.IsNullOrEmpty(link.StatusText))
                    {
                        _statusTextShown = true;
                        StatusText = link.StatusText;
                        return;
                    }
                }
                // Reached when the pointer is off a link or the link has no status text. Only text
                // a link had set is cleared, so other status messages stay.
                if (_statusTextShown)
                {
                    _statusTextShown = false;
                    StatusText = string.Empty;
                }
            }
        }

        internal void StopLinkCursorMode()
        {
            if (_linkCursorMode)
            {
                LinkCursorMode = false;
                if (_statusTextShown)
                {
                    _statusTextShown = false;
                    StatusText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Every assignment repaints and recomputes HasSelection, including setting the same range
        /// again or null.
        /// </summary>
        internal C1DocumentRange SelectedRange
        {
            get { return _selectedRange; }
            set
            {
                _selectedRange = value;
                _pagePanel.Invalidate();
                HasSelection = HasSelectionInternal;
                UpdateSelectionCommands();
            }
        }

        internal void SelectWord(PressedPointInfo ppi)
        {
            if (ppi.Hti.IsInsideText)
            {
                // Selects the word at the hit text position; a hit outside text clears the
                // selection instead.
                SelectedRange = _docSource.GetWordDocumentRange(ppi.Hti.TextPosition, Graphics);
            }
            else
            {
                ClearSelection();
            }
        }

        internal PressedPointInfo PressedInfo
        {
            get { return _pressedPpi; }
            set
            {
                // A new press ends any drag selection still in progress before the new point is
                // stored.
                StopSelection();
                _pressedPpi = value;
            }
        }

        internal void UpdateSelection(PressedPointInfo ppi)
        {
            var tp = ppi.Hti.TextPosition;
            // A drag starts only when both the pressed and current points hit text and the pointer
            // moved beyond MaxClickOffsetX or MaxClickOffsetY, so small jitter during a click
            // selects nothing.
            if (!_selectionStarted && _pressedPpi != null
                && tp != null && _pressedPpi.Hti.TextPosition != null)
            {
                var x = _pressedPpi.ClientX;
                var y = _pressedPpi.ClientY;
                if (Math.Abs(ppi.ClientX - x) > Const.MaxClickOffsetX
                    || Math.Abs(ppi.ClientY - y) > Const.MaxClickOffsetY)
                {
                    _selectionStarted = true;
                }
            }
            // Once started, the range always spans from the pressed position to the current one;
            // moves off text keep the last range.
            if (_selectionStarted && tp != null)
            {
                SelectedRange = _docSource.GetDocumentRange(_pressedPpi.Hti.TextPosition, tp, _graphics);
            }
        }

        internal void StopSelection()
        {
            // The pressed point is discarded only after a drag selection; a plain click keeps it.
            if (_selectionStarted)
            {
                _selectionStarted = false;
                _pressedPpi = null;
            }
        }

        internal C1.WPF.DxToolkit.DxScrollViewer PageViewer
        {
            [SuppressMessage("Microsoft.Contracts", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "No reason to check for null on internal member, and faster this way.")]
            [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Boolean.Parse(System.String)", Justification = "This problem is checked.")]
            get { return _pageViewer; }
        }

    }
}
