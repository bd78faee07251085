/*
 * Adapts the platform-neutral schedule types to WPF and adds two helpers. C1Brush turns a brush
 * style and a pair of colors into a cached, frozen WPF Brush, and it serializes only the colors
 * that its style uses. C1ScheduleStorage registers that brush type with C1BrushFactory once per
 * process and listens to system clock changes, so it can refresh culture data, appointments,
 * reminders and actions. AssemblyAllowListAttribute walks the current call stack and reports
 * whether any frame's assembly matches a key built from defaults and assembly attributes. Base32
 * converts bytes to and from text over a 32-character alphabet, five bits per character.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using C1.Schedule;

#pragma warning disable 108, 1591
#region ------------ ScheduleCore.cs

namespace C1.WPF.Schedule
{
    /// <summary>
    /// Represents a schedule brush that provides a WPF <see cref="Brush"/> for its style and colors.
    /// </summary>
    /// <seealso cref="System.Windows.Media.Brush"/>
    [Serializable]
    public class C1Brush : global::C1.Schedule.C1Brush, ISerializable
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="C1Brush" /> class.
        /// </summary>
        public C1Brush()
        {
        }
        #endregion

        #region Public

        /// <summary>
        /// Gets a default implementation of the <see cref="Brush"/> object.
        /// </summary>
        /// <seealso cref="System.Windows.Media.Brush"/>
        public Brush Brush
        {
            // Each read returns a new frozen copy of the cached brush, so callers can keep or
            // share the result across threads without affecting the cache.
            get { return this.GetBrush(); }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Resets the cached colors and brush when a property changes.
        /// </summary>
        protected override void OnPropertyChanged()
        {
            // Clearing all three caches makes the next Brush read rebuild from the current Style,
            // BackColor and ForeColor; the brush depends on both converted colors.
            this._backColor = null;
            this._foreColor = null;
            this._brush = null;
        }

        /// <summary>
        /// Builds the WPF brush on first use after a property change and caches it in _brush.
        /// Gradient styles become repeating LinearGradientBrush stripes, and every other non-solid
        /// style becomes a tiled DrawingBrush from CreatePatternBrush.
        /// </summary>
        private Brush GetBrush()
        {
            if (_brush == null)
            {
                switch (Style)
                {
                    case C1BrushStyleEnum.Transparent:
                        // Transparent ignores both colors, which matches serialization storing no
                        // color for this style.
                        _brush = new SolidColorBrush(Colors.Transparent);
                        break;

                    case C1BrushStyleEnum.Solid:
                        // Solid uses only the background color; ForegroundColor is never read
                        // here.
                        _brush = new SolidColorBrush(BackgroundColor);
                        break;

                    case C1BrushStyleEnum.GradientForwardDiagonal:
                        // The gradient styles differ only in their start and end points. With
                        // absolute mapping and Repeat spread, the stop pattern from
                        // SetGradientStops repeats every start-to-end distance in
                        // device-independent units.
                        var solidGradientForwardDiagonalBrush = new LinearGradientBrush();
                        solidGradientForwardDiagonalBrush.StartPoint = new Point(0, 0);
                        // From (0,0) to (7,7) the gradient runs along the main diagonal, so the
                        // stripes lie across it and repeat about every 9.9 units (7 times the
                        // square root of 2).
                        solidGradientForwardDiagonalBrush.EndPoint = new Point(7, 7);
                        SetGradientStops(ref solidGradientForwardDiagonalBrush);
                        _brush = solidGradientForwardDiagonalBrush;
                        break;

                    case C1BrushStyleEnum.GradientBackwardDiagonal:
                        var solidGradientBackwardDiagonalBrush = new LinearGradientBrush();
                        // From (0,7) to (7,0) the direction is mirrored, giving stripes at the
                        // opposite diagonal.
                        solidGradientBackwardDiagonalBrush.StartPoint = new Point(0, 7);
                        solidGradientBackwardDiagonalBrush.EndPoint = new Point(7, 0);
                        SetGradientStops(ref solidGradientBackwardDiagonalBrush);
                        _brush = solidGradientBackwardDiagonalBrush;
                        break;

                    case C1BrushStyleEnum.GradientVertical:
                        var solidGradientVerticalBrush = new LinearGradientBrush();
                        // Start and end share y = 1, so the color changes only along x. The result
                        // is vertical stripes repeating every 10 units, with foreground bands at x
                        // 4 to 4.5 and 9 to 9.5.
                        solidGradientVerticalBrush.StartPoint = new Point(0, 1);
                        solidGradientVerticalBrush.EndPoint = new Point(10, 1);
                        SetGradientStops(ref solidGradientVerticalBrush);
                        _brush = solidGradientVerticalBrush;
                        break;

                    case C1BrushStyleEnum.GradientHorizontal:
                        var solidGradientHorizontalBrush = new LinearGradientBrush();
                        // Start and end share x = 1, so the color changes only along y. The result
                        // is horizontal stripes repeating every 12 units; for example, the 0.4 to
                        // 0.45 foreground band falls at y 4.8 to 5.4.
                        solidGradientHorizontalBrush.StartPoint = new Point(1, 0);
                        solidGradientHorizontalBrush.EndPoint = new Point(1, 12);
                        SetGradientStops(ref solidGradientHorizontalBrush);
                        _brush = solidGradientHorizontalBrush;
                        break;

                    default:
                        _brush = CreatePatternBrush();
                        break;
                }
                // Freezing the cached instance makes it immutable, so the clones taken from it are
                // cheap and carry no change notifications.
                if (_brush != null)
                {
                    _brush.Freeze();
                }
            }
            // Cloning the current value and freezing the clone keeps callers from touching the
            // shared cached instance.
            Brush brush = _brush.CloneCurrentValue();
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Builds hard-edged stripes by pairing stops at the same offset. Background covers 0 to
        /// 0.4, foreground 0.4 to 0.45, background 0.45 to 0.9, foreground 0.9 to 0.95, and
        /// background 0.95 to 1. Before 0.1 the first stop's background color applies.
        /// </summary>
        private void SetGradientStops(ref LinearGradientBrush brush)
        {
            // A new collection is built on every call, so the brushes never share stop objects.
            var gradientStopCollection = new GradientStopCollection();
            var gradientStop = new GradientStop();
            gradientStop.Offset = 0.1;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.4;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            // A second stop at the same offset as the previous one, 0.4, switches color instantly
            // instead of blending, which produces a sharp line.
            gradientStop.Offset = 0.4;
            gradientStop.Color = ForegroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.45;
            gradientStop.Color = ForegroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.45;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.9;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.9;
            gradientStop.Color = ForegroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.95;
            gradientStop.Color = ForegroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 0.95;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            gradientStop = new GradientStop();
            gradientStop.Offset = 1;
            gradientStop.Color = BackgroundColor;
            gradientStopCollection.Add(gradientStop);
            // Assigning the whole collection replaces any stops the brush already had.
            brush.GradientStops = gradientStopCollection;
            // Repeat makes the 0-to-1 pattern tile beyond the end point instead of clamping to the
            // last color.
            brush.SpreadMethod = GradientSpreadMethod.Repeat;
            // Absolute mapping makes StartPoint and EndPoint measured in units rather than
            // fractions of the painted area, so stripe spacing stays fixed whatever the element's
            // size.
            brush.MappingMode = BrushMappingMode.Absolute;
        }

        /// <summary>
        /// Creates a tiled brush whose single tile is a background rectangle with foreground line
        /// work drawn over it. The tile size depends on Style and must be set before the two groups
        /// are built, because both read brush.Viewport.
        /// </summary>
        private DrawingBrush CreatePatternBrush()
        {
            var useDrawing = new DrawingBrush();
            // Absolute viewport units make the tile size a fixed number of units instead of a
            // fraction of the painted element.
            useDrawing.ViewportUnits = BrushMappingMode.Absolute;
            useDrawing.TileMode = TileMode.Tile;
            // Stretch.None keeps the drawing at its natural size inside each tile, so a 0.5-unit
            // pen line is not scaled.
            useDrawing.Stretch = Stretch.None;
            // Dash and Dot get a short 6 by 3 tile, Hashing a 4 by 4 tile, and every other pattern
            // style a 6 by 6 tile.
            switch (Style)
            {
                case C1BrushStyleEnum.Dash:
                case C1BrushStyleEnum.Dot:
                    // With a 3-unit tile height, the default horizontal line at y = 1 repeats
                    // every 3 units down the element.
                    useDrawing.Viewport = new Rect(0, 0, 6, 3);
                    break;

                case C1BrushStyleEnum.Hashing:
                    // The smaller tile packs the two hashing segments closely, so they repeat
                    // every 4 units in both directions.
                    useDrawing.Viewport = new Rect(0, 0, 4, 4);
                    break;

                default:
                    // Any style not matched above, including values this switch does not list,
                    // gets a square 6 by 6 tile.
                    useDrawing.Viewport = new Rect(0, 0, 6, 6);
                    break;
            }
            // Both groups use the viewport set just above; building them before the switch would
            // size the background rectangle and the lines wrongly.
            DrawingGroup backgroundGroup = CreateBackgroundGroup(useDrawing);
            DrawingGroup foregroundGroup = CreateForegroundGroup(useDrawing);
            DrawingGroup drawingGroup = new DrawingGroup();
            // Child order sets painting order: the background is added first so the foreground
            // lines are drawn on top.
            drawingGroup.Children.Add(backgroundGroup);
            drawingGroup.Children.Add(foregroundGroup);
            useDrawing.Drawing = drawingGroup;
            return useDrawing;
        }

        /// <summary>
        /// Fills the whole tile with the background color, so gaps between the foreground lines are
        /// opaque rather than transparent.
        /// </summary>
        private DrawingGroup CreateBackgroundGroup(DrawingBrush brush)
        {
            var drawingGroup = new DrawingGroup();
            var geometryDrawing = new GeometryDrawing();
            // A new SolidColorBrush is created here rather than reusing the cached _brush, which
            // may not exist yet while the pattern is being built.
            geometryDrawing.Brush = new System.Windows.Media.SolidColorBrush(BackgroundColor);
            // The rectangle matches the viewport exactly, for example 0,0,4,4 for Hashing, so
            // every tile is fully covered.
            var rectangleGeometry = new RectangleGeometry(brush.Viewport);
            geometryDrawing.Geometry = rectangleGeometry;
            drawingGroup.Children.Add(geometryDrawing);
            return drawingGroup;
        }

        /// <summary>
        /// Draws the foreground lines of a pattern tile with a pen in ForegroundColor. Most styles
        /// use a 0.5-unit pen; Hashing replaces it with a 1-unit pen.
        /// </summary>
        private DrawingGroup CreateForegroundGroup(DrawingBrush brush)
        {
            var drawingGroup = new DrawingGroup();
            var geometryDrawing = new GeometryDrawing();
            // Only the pen is set, so the geometry is stroked and not filled.
            geometryDrawing.Pen = new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(ForegroundColor), 0.5);
            Geometry geometry = null;
            switch (Style)
            {
                // Vertical draws both a horizontal line at y = 1 and a vertical line at x = 1
                // across the tile, so the tiled result forms a grid.
                case C1BrushStyleEnum.Vertical:
                    var verticalGeometryGroup = new GeometryGroup();
                    // The line spans the full viewport width, so it joins the same line in the
                    // neighboring tiles.
                    verticalGeometryGroup.Children.Add(
                        new LineGeometry(new Point(0, 1), new Point(brush.Viewport.Width, 1)));
                    // The vertical line spans the full viewport height, so it joins up across
                    // tiles stacked vertically.
                    verticalGeometryGroup.Children.Add(
                        new LineGeometry(new Point(1, 0), new Point(1, brush.Viewport.Height)));
                    geometry = verticalGeometryGroup;
                    break;

                // Corner-to-corner lines in both directions form an X in each 6 by 6 tile, and
                // these join into a diagonal lattice when tiled.
                case C1BrushStyleEnum.DiagonalCross:
                    var crossDiagonalGeometryGroup = new GeometryGroup();
                    crossDiagonalGeometryGroup.Children.Add(
                        new LineGeometry(new Point(0, 0), new Point(brush.Viewport.Width, brush.Viewport.Height)));
                    crossDiagonalGeometryGroup.Children.Add(
                        new LineGeometry(new Point(brush.Viewport.Width, 0), new Point(0, brush.Viewport.Height)));
                    geometry = crossDiagonalGeometryGroup;
                    break;

                // The thicker 1-unit pen makes the two short segments visible at the 4 by 4 tile
                // size.
                case C1BrushStyleEnum.Hashing:
                    geometryDrawing.Pen = new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(ForegroundColor), 1);
                    var crossHashingGeometryGroup = new GeometryGroup();
                    // Two separate segments, from (0,0) to (1,1) and from (2,2) to (3,3), leave
                    // gaps along the diagonal, giving a broken diagonal line in each tile.
                    crossHashingGeometryGroup.Children.Add(new LineGeometry(new Point(0, 0), new Point(1, 1)));
                    crossHashingGeometryGroup.Children.Add(new LineGeometry(new Point(2, 2), new Point(3, 3)));
                    geometry = crossHashingGeometryGroup;
                    break;

                default:
                    // Every other style, including Dash and Dot, gets one horizontal line at y = 1
                    // across the tile width; the styles differ only in the tile size chosen by
                    // CreatePatternBrush.
                    geometry = new LineGeometry(new Point(0, 1), new Point(brush.Viewport.Width, 1));
                    break;
            }
            geometryDrawing.Geometry = geometry;
            drawingGroup.Children.Add(geometryDrawing);
            return drawingGroup;
        }

        /// <summary>
        /// Converts the base BackColor channels into a WPF Color once and keeps the result until
        /// OnPropertyChanged clears it.
        /// </summary>
        private Color BackgroundColor { get {
            // HasValue is checked instead of comparing colors, so a transparent black value (all
            // channels zero) is still cached correctly.
            if (!this._backColor.HasValue)
            {
                // The channels are copied one by one in A, R, G, B order, so alpha is kept.
                this._backColor = Color.FromArgb(BackColor.A, BackColor.R, BackColor.G, BackColor.B);
            }
            return this._backColor.Value;
        } }
        /// <summary>
        /// Works like BackgroundColor but for ForeColor, with its own cache in _foreColor.
        /// </summary>
        private Color ForegroundColor { get {
            if (!this._foreColor.HasValue)
            {
                this._foreColor = Color.FromArgb(ForeColor.A, ForeColor.R, ForeColor.G, ForeColor.B);
            }
            return this._foreColor.Value;
        } }
        #endregion

        #region ISerializable
        /// <summary>
        /// Writes only the values the style needs. The style is always written, backColor is added
        /// for every style except Transparent, and foreColor only when the style is neither
        /// Transparent nor Solid. The deserialization constructor reads the same keys under the
        /// same conditions.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The style is stored with its enum type, so the constructor can read it back with
            // GetValue and cast it.
            info.AddValue("style", Style, typeof(C1BrushStyleEnum));
            // These conditions must stay in step with the constructor; if a key is written here
            // but not read there, or read there but not written here, restoring an object fails or
            // loses a color.
            if (Style != C1BrushStyleEnum.Transparent)
            {
                info.AddValue("backColor", GetARGBstring(BackColor));
                // Solid brushes use only the background color, so no foreground entry is written
                // for them.
                if (Style != C1BrushStyleEnum.Solid)
                {
                    info.AddValue("foreColor", GetARGBstring(ForeColor));
                }
            }
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected C1Brush(SerializationInfo info, StreamingContext context)
        {
            // Style is read first because it decides which color entries exist in the stream.
            this.Style = (C1BrushStyleEnum)info.GetValue("style", typeof(C1BrushStyleEnum));
            // Reading backColor for a Transparent brush would fail, because GetObjectData never
            // wrote that entry for this style.
            if (Style != C1BrushStyleEnum.Transparent)
            {
                string colorStr = info.GetString("backColor");
                this.BackColor = ParseARGBString(colorStr);
                // This matches the Solid check in GetObjectData, so foreColor is requested only
                // when it was written.
                if (Style != C1BrushStyleEnum.Solid)
                {
                    colorStr = info.GetString("foreColor");
                    this.ForeColor = ParseARGBString(colorStr);
                }
            }
            // Clears the cached colors and brush so the next Brush read is built from the restored
            // values.
            this.OnPropertyChanged();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Cached frozen brush shared by all Brush reads. It is null until the first read and after
        /// any property change.
        /// </summary>
        private Brush _brush;
        /// <summary>
        /// Cached WPF form of BackColor; null means it must be converted again.
        /// </summary>
        private Color? _backColor;
        /// <summary>
        /// Cached WPF form of ForeColor; null means it must be converted again.
        /// </summary>
        private Color? _foreColor;
        #endregion
    }

    /// <summary>
    /// Represents a component that provides access to the calendar information and usually used
    /// to implement custom storage that is connected to other sources of calendar information  
    /// (e.g. Exchange Server, Domino Server or other calendar storage).
    /// </summary>
    /// <remarks>
    /// <para>C1ScheduleStorage provides access to the following calendar information components:
    /// <list type="bullet">
    /// <item> calendar info - see the <see cref="P:C1.Schedule.C1ScheduleStorage.Info" /> property;</item>
    /// <item> calendar appointments, including simple appointments, recurring (periodic) ones and holidays -
    ///   see the <see cref="P:C1.Schedule.C1ScheduleStorage.Appointments" /> property;</item>
    /// <item> calendar resources - see the <see cref="P:C1.Schedule.C1ScheduleStorage.Resources" /> property;</item>
    /// <item> calendar templates -  see the <see cref="P:C1.Schedule.C1ScheduleStorage.Templates" /> property;</item>
    /// <item> calendar reminders -  see the <see cref="P:C1.Schedule.C1ScheduleStorage.Reminders" /> property;</item>
    /// <item> calendar actions -  see the <see cref="P:C1.Schedule.C1ScheduleStorage.Actions" /> property.</item>
    /// </list>
    /// </para>
    /// <para>Also by C1ScheduleStorage helps dynamically enable and disable the appropriate UI elements
    ///   of any calendar related to the C1ScheduleStorage object. Any calendar that uses the C1ScheduleStorage object
    ///   can reconfigure itself to only display the UI elements for which particular C1ScheduleStorage provides
    ///   appropriate information. For example, overlapping appointments functionality can be switched off for a calendar
    ///   if particular C1ScheduleStorage does not support it.</para>
    /// </remarks>
    /// <seealso cref="T:C1.Schedule.C1ScheduleStorage" />
    /// <seealso cref="T:C1.Schedule.AppointmentStorage" />
    /// <seealso cref="T:C1.Schedule.ResourceStorage">ResourceStorage</seealso>
    /// <seealso cref="T:C1.Schedule.CalendarSources">CalendarSources</seealso>
    /// <seealso cref="T:C1.Schedule.CalendarInfo">CalendarInfo</seealso>
    /// <seealso cref="T:C1.Schedule.ApplicationSettings">ApplicationSettings</seealso>
    /// <seealso cref="T:C1.Schedule.ElementTransferOptions">ElementTransferOptions</seealso>
    /// <seealso cref="T:C1.Schedule.ScheduleSettings">ScheduleSettings</seealso>
    /// <seealso cref="T:C1.Schedule.CalendarDetails">CalendarDetails</seealso>
    [DesignTimeVisible(false)]
    [DesignerCategory("Data")]
    [ToolboxItem(false)]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1ScheduleStorage : global::C1.Schedule.C1ScheduleStorage
    {
        #region Static ctor, event

        /// <summary>
        /// Occurs when the system time changes and determines whether to relocate 
        /// all appointments that should start at the new time.
        /// </summary>
        /// <seealso cref="C1.Schedule.C1ScheduleStorage"/>
        public event EventHandler? SystemTimeChanged;
        /// <summary>
        /// Raised from OnSystemEventsTimeChanged after appointments, reminders and actions have
        /// been refreshed, so handlers see the updated data.
        /// </summary>
        internal void RaiseSystemTimeChanged()
        {
            // The event arguments are null, so handlers must not read members of the args
            // parameter.
            this.SystemTimeChanged?.Invoke(this, null);
        }
        /// <summary>
        /// Runs once per process before the first storage is created or a static member is used.
        /// This ensures C1BrushFactory knows the WPF C1Brush type before any storage needs brushes.
        /// </summary>
        static C1ScheduleStorage()
        {
            // After this registration, brushes created through C1BrushFactory can be the WPF
            // subclass, which provides the Brush property.
            C1BrushFactory.Register<C1Brush>();
        }
        #endregion

        #region Ctors

        /// <summary>
        /// Creates a new instance of <see cref="C1ScheduleStorage"/>
        /// </summary>
        /// <param name="scheduler"><see cref="System.Windows.Controls.Control"/> that uses this storage.</param>
        public C1ScheduleStorage(Control scheduler)
            : this()
        {
            // The scheduler reference is stored only after the parameterless constructor has run,
            // so the system event subscription already exists when this line executes.
            this._scheduler = scheduler;
        }

        /// <summary>
        /// Creates a new instance of <see cref="C1ScheduleStorage"/>
        /// </summary>
        public C1ScheduleStorage()
        {
            // Design-time instances do not listen to clock changes, and Dispose skips the
            // unsubscribe under the same condition, so the two stay balanced.
            if (!DesignMode)
            {
                // Any exception from subscribing is swallowed; the storage still works but then
                // does not react to clock changes.
                try
                {
                    SubscribeSystemEvents();
                }
                catch
                { }
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Removes the system time handler when disposing at run time. SystemEvents.TimeChanged is
        /// a static event, so without this step the storage would stay reachable and keep reacting
        /// after it is no longer used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The check matches the constructor's DesignMode test, so the handler is removed only
            // when it could have been added.
            if (disposing && !DesignMode)
            {
                try
                {
                    // Exceptions are swallowed so that disposal still reaches base.Dispose.
                    UnsubscribeSystemEvents();
                }
                catch
                { }
            }
            // The base class is disposed in every case, whether or not unsubscribing succeeded.
            base.Dispose(disposing);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the scheduler that uses storage.
        /// </summary>
        public Control? Scheduler
        {
            // Null when the parameterless constructor was used; only the Control overload sets it.
            get { return this._scheduler; }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Uses a method group, so UnsubscribeSystemEvents can remove the same handler later.
        /// </summary>
        private void SubscribeSystemEvents()
        {
            // SystemEvents raises TimeChanged when the system clock is changed.
            Microsoft.Win32.SystemEvents.TimeChanged += OnSystemEventsTimeChanged;
        }
        /// <summary>
        /// Removing a handler that was never added has no effect, so calling this without a prior
        /// subscribe does nothing.
        /// </summary>
        private void UnsubscribeSystemEvents()
        {
            Microsoft.Win32.SystemEvents.TimeChanged -= OnSystemEventsTimeChanged;
        }
        /// <summary>
        /// Handles the TimeChanged event of the SystemEvents: clears cached culture data and
        /// refreshes appointments, reminders and actions for the new system time.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSystemEventsTimeChanged(object? sender, EventArgs e)
        {
            // The flag stops nested handling: a TimeChanged notification arriving while a refresh
            // is still running returns here at once.
            if (_doIgnoreSystemTimeChanged)
            {
                return;
            }

            // The flag is set before any refresh work, so nothing done below can start a second,
            // overlapping refresh.
            this._doIgnoreSystemTimeChanged = true;
            // Cached culture data is cleared first, so the date and time calculations in the
            // refresh steps below use current system settings.
            CalendarInfo.Culture.ClearCachedData();
            Info.CultureInfo.ClearCachedData();
            // Bindings are reset only when the calendar works in UTC; in other modes only the
            // appointment data is refreshed.
            if (Info.DateTimeKind == DateTimeKind.Utc)
            {
                AppointmentStorage.ResetBindings(false);
            }
            // Appointments are refreshed before reminders and actions are updated, so those
            // updates work against current appointment data.
            AppointmentStorage.Appointments.RefreshData(false);
            // Reminders are recalculated against the new clock, and actions are updated in the
            // next step.
            Reminders.UpdateAll();
            Actions.UpdateAll();
            // Subscribers are notified only after all refresh steps have finished.
            this.RaiseSystemTimeChanged();
            // Clearing the flag lets the next clock change be handled again.
            this._doIgnoreSystemTimeChanged = false;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Readonly and set only by the Control constructor.
        /// </summary>
        private readonly Control? _scheduler;
        /// <summary>
        /// Guards OnSystemEventsTimeChanged against nested runs while a refresh is in progress.
        /// </summary>
        private bool _doIgnoreSystemTimeChanged;
        #endregion
    }
}
#endregion

/// <summary>
/// Allows several instances on one assembly. Each instance's constructor adds its keys to the
/// shared static dictionary when the attributes are loaded by reflection.
/// </summary>
[global::System.AttributeUsageAttribute(global::System.AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
internal sealed class AssemblyAllowListAttribute : global::System.Attribute
{
    /// <summary>
    /// Adds every key with the value false, marking it as declared by an attribute rather than a
    /// default. A key that is also a default ends up false, because these constructors run after
    /// LoadDefaultKeys has stored the defaults as true.
    /// </summary>
    public AssemblyAllowListAttribute(params global::System.String[] keys)
    {
        foreach (global::System.String item in keys)
        {
            // The indexer overwrites duplicates, so repeated keys leave one entry.
            Keys[item] = false;
        }
    }

    /// <summary>
    /// Exposes the single static dictionary that the defaults and every attribute constructor write
    /// into.
    /// </summary>
    private static global::System.Collections.Generic.IDictionary<global::System.String, global::System.Boolean> Keys { 
    get {
        return userKeys;
    } }

    /// <summary>
    /// Returns true only if some frame on the current call stack belongs to an assembly whose name
    /// matches an active key. It returns false early when no keys are active or this assembly's
    /// name or public key token cannot be found.
    /// </summary>
    internal static global::System.Boolean IsCallerAllowed()
    {
        // collect the default keys, then the keys declared by the assembly attribute
        LoadDefaultKeys();
        // Defaults must be loaded first, because loading the attributes builds their instances,
        // and those constructors overwrite the true values for any repeated key.
        LoadAttributeKeys();
        // activeKeys stays null unless at least one attribute instance was found on this assembly
        // and the dictionary is not empty, so with no attribute every call returns false here.
        if (activeKeys == null || activeKeys.Count == 0)
        {
            return false;
        }

        // name and public key token of this assembly
        global::System.String assemblyName = global::System.Reflection.Assembly.GetExecutingAssembly().FullName;
        // FullName includes the version, culture and public key token, and MatchesFrame compares
        // against that whole string.
        if (global::System.String.IsNullOrEmpty(assemblyName))
        {
            return false;
        }
        // The token part is needed because a frame counts as this assembly only when both the full
        // name and the token text match.
        global::System.String publicKeyToken = GetPublicKeyToken(assemblyName);
        if (global::System.String.IsNullOrEmpty(publicKeyToken))
        {
            return false;
        }

        // validate caller chain to learn whether the caller chain contains Spread.
        global::System.Diagnostics.StackFrame[] frames = new global::System.Diagnostics.StackTrace().GetFrames();
        // GetFrames can return null when no frames are available, and that is treated as no match.
        if (frames == null || frames.Length == 0)
        {
            return false;
        }
        // Any stops at the first frame that matches, so the cost depends on how deep that frame
        // is.
        return frames.Any(frame => MatchesFrame(frame, assemblyName, publicKeyToken));
    }

    /// <summary>
    /// Copies DefaultKeys into the shared dictionary with the value true. It does nothing once
    /// activeKeys has been set, so later calls cannot overwrite attribute values.
    /// </summary>
    private static void LoadDefaultKeys()
    {
        // keys are already resolved
        if (activeKeys != null)
        {
            return;
        }

        // default keys
        foreach (var key in DefaultKeys)
        {
            // True marks a default key; MatchesKey allows frames from this assembly to match only
            // keys with this value.
            Keys[key] = true;
        }
    }

    /// <summary>
    /// Loads this assembly's AssemblyAllowListAttribute instances, whose constructors add their
    /// keys to the dictionary, and then publishes the dictionary as activeKeys. If no attribute is
    /// found, activeKeys stays null and loading is tried again on the next call.
    /// </summary>
    private static void LoadAttributeKeys()
    {
        // keys are already resolved
        if (activeKeys != null)
        {
            return;
        }

        // load attribute on runtime
        AssemblyAllowListAttribute[]? array = null;
        try
        {
            // Any reflection failure is swallowed and treated the same as finding no attributes.
            array = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyAllowListAttribute), false) as AssemblyAllowListAttribute[];
        }
        catch
        {
        }
        // With no attribute on the assembly, the keys are never activated, even though the
        // defaults are already in the dictionary.
        if (array == null || array.Length == 0)
        {
            return;
        }
        // This check can only see an empty dictionary if DefaultKeys is empty, since
        // LoadDefaultKeys has already run.
        if (Keys.Count == 0)
        {
            return;
        }
        // Once set, activeKeys makes both loaders return early, so the dictionary is resolved only
        // once per process.
        activeKeys = Keys;
    }

    /// <summary>
    /// Finds the frame's assembly name and token and decides whether it is this assembly. It then
    /// checks the name against every active key; a frame without a public key token never matches.
    /// </summary>
    private static global::System.Boolean MatchesFrame(global::System.Diagnostics.StackFrame frame, global::System.String selfAssemblyName, global::System.String selfPublicKeyToken)
    {
        // assembly of the frame
        global::System.String assemblyName = GetAssemblyName(frame);
        // Frames whose method, declaring type or assembly cannot be found give null here and are
        // skipped.
        if (global::System.String.IsNullOrEmpty(assemblyName))
        {
            return false;
        }
        global::System.String text = GetPublicKeyToken(assemblyName);
        if (global::System.String.IsNullOrEmpty(text))
        {
            return false;
        }

        // whether the frame belongs to this assembly
        global::System.Boolean isSelf = global::System.String.Equals(assemblyName, selfAssemblyName) && global::System.String.Equals(text, selfPublicKeyToken);

        // exist
        return activeKeys.Any(entry => MatchesKey(entry.Key, assemblyName, isSelf, entry.Value));
    }

    /// <summary>
    /// Returns the full name of the assembly that declares the frame's method, or null if any link
    /// in that chain is missing or throws.
    /// </summary>
    private static global::System.String GetAssemblyName(global::System.Diagnostics.StackFrame frame)
    {
        try
        {
            // GetMethod can return null for some frames, such as those the runtime cannot map to a
            // method.
            global::System.Reflection.MethodBase? method = frame.GetMethod();
            if (method == null)
            {
                return null;
            }
            // ReflectedType is used rather than DeclaringType, so an inherited method is
            // attributed to the type it was reached through.
            Type? reflectedType = method.ReflectedType;
            if (reflectedType == null)
            {
                return null;
            }
            var assembly = reflectedType.Assembly;
            if (assembly == null)
            {
                return null;
            }
            // FullName includes the version, culture and token parts that MatchesKey searches
            // through.
            return assembly.FullName;
        }
        catch
        {
        }

        // Reached only when an exception was swallowed above.
        return null;
    }

    /// <summary>
    /// Returns the text from the last "PublicKeyToken=" to the end of the full name, label
    /// included, or null when the label is absent. For example, a name ending in
    /// PublicKeyToken=null yields "PublicKeyToken=null".
    /// </summary>
    private static global::System.String GetPublicKeyToken(global::System.String assemblyName)
    {
        // The search ignores case, and LastIndexOf picks the final occurrence if the label appears
        // more than once.
        var num = assemblyName.LastIndexOf("PublicKeyToken=", global::System.StringComparison.OrdinalIgnoreCase);
        if (num == -1)
        {
            return null;
        }
        // The substring keeps the label itself, so comparisons between tokens compare the whole
        // tail.
        return assemblyName.Substring(num);
    }

    private static global::System.Boolean MatchesKey(global::System.String key, global::System.String assemblyName, global::System.Boolean isSelf, global::System.Boolean isDefaultKey)
    {
        // a frame of this assembly only matches a default key
        if (isSelf && !isDefaultKey)
        {
            return false;
        }

        // analysis name tokens to match quickly
        var array = key?.Split(new char[] { ';' });
        // Split never returns an empty array for a non-null string, so this check only rejects a
        // null key.
        if (array == null || array.Length == 0)
        {
            return false;
        }

        // match name tokens
        global::System.Int32 num = 0;
        foreach (var value in array)
        {
            // Each search starts where the previous part ended, so the parts must appear in key
            // order.
            num = assemblyName.IndexOf(value, num, global::System.StringComparison.OrdinalIgnoreCase);
            if (num == -1)
            {
                break;
            }
            // Moving past the matched text stops the next part from matching the same characters
            // again.
            num += value.Length;
        }

        // num is -1 only when a part was not found; an empty part matches at the current position.
        return num >= 0;
    }

    // ------------------------------------------------------------------------
    //  ** members
    // ------------------------------------------------------------------------

    // default keys of Spread assemblies.
    private static readonly global::System.Collections.Generic.List<global::System.String> DefaultKeys = new global::System.Collections.Generic.List<global::System.String>
    {
        "FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",

        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",

        "GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",

        // Designer
        "FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
        "FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7"
    };

    /// <summary>
    /// Null until LoadAttributeKeys finds attributes; after that it refers to the same dictionary
    /// as userKeys.
    /// </summary>
    private static global::System.Collections.Generic.IDictionary<global::System.String, global::System.Boolean> activeKeys = null;

    // ------------------------------------------------------------------------

    // keys declared by the assembly attribute.
    private static readonly global::System.Collections.Generic.IDictionary<global::System.String, global::System.Boolean> userKeys = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Boolean>();
}

// ------------------------------------------------------------------------
internal static class Base32
{
    // ------------------------------------------------------------------------
    //  ** 业务逻辑
    // ------------------------------------------------------------------------

    public static global::System.String Encode(global::System.Byte[] bytes)
    {
        // value is the number of bits per byte and value2 the number of bits per output character.
        const global::System.Int32 value = 8;
        const global::System.Int32 value2 = 5;

        // Total input bits; a 1-byte input gives 8.
        var num = bytes.Length * value;
        var num2 = num % value2;
        // Rounds up to whole characters. For 1 byte, 8 / 5 = 1 with remainder 3, so 2 characters
        // are produced, and the last one holds 3 real bits and 2 zero bits.
        var array = new global::System.Byte[num / value2 + ((num2 > 0) ? 1 : 0)];
        for (global::System.Int32 i = 0; i < num; i++)
        {
            // Bits are read least significant first: bit i comes from byte i / 8 at position i %
            // 8. For example, 0x01 sets only bit 0.
            var flag = IsBitSet(bytes[i / value], i % value);
            // Each bit is written to group i / 5 at position i % 5, least significant first.
            // Continuing the 0x01 example, group 0 becomes 1 and group 1 stays 0, giving "10".
            array[i / value2] = SetBit(array[i / value2], i % value2, flag);
        }
        global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder();
        for (global::System.Int32 j = 0; j < array.Length; j++)
        {
            // Each group is between 0 and 31, so it always indexes within the 32-character
            // alphabet.
            stringBuilder.Append(Alphabet[(global::System.Int32)array[j]]);
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Reverses Encode. Character values are read through CharValues after mapping aliases, and
    /// bits are packed least significant first. Lowercase or unlisted characters have no entry, so
    /// the Values indexer throws KeyNotFoundException.
    /// </summary>
    public static global::System.Byte[] Decode(global::System.String text)
    {
        const global::System.Int32 value = 8;
        const global::System.Int32 value2 = 5;

        // Integer division drops the padding bits. For example, "10" holds 10 bits, and 10 / 8
        // gives 1 byte, matching the 1-byte input that produced it.
        var num = text.Length * value2 / value;
        var result = new global::System.Byte[num];
        for (global::System.Int32 i = 0; i < num * value; i++)
        {
            // Bit i comes from character i / 5 at bit position i % 5, the inverse of the layout
            // Encode uses.
            var ch = text[i / value2];
            if (Aliases.ContainsKey(ch))
            {
                ch = Aliases[ch];
            }
            // For "10", character '1' has value 1, so bit 0 is set and the other seven bits stay
            // clear.
            var flag = IsBitSet(Values[ch], i % value2);
            // The result array starts as zeros and SetBit only sets bits, so each bit is written
            // once.
            result[i / value] = SetBit(result[i / value], i % value, flag);
        }

        return result;
    }

    public static global::System.String EncodeString(global::System.String text)
    {
        // Null and empty inputs both give an empty string rather than an exception.
        if (global::System.String.IsNullOrEmpty(text))
        {
            return global::System.String.Empty;
        }
        // Text is converted to UTF-8 bytes first, so characters outside ASCII take several bytes
        // and produce longer output.
        return Encode(global::System.Text.Encoding.UTF8.GetBytes(text));
    }

    public static global::System.String DecodeString(global::System.String text)
    {
        // Null and empty inputs both give an empty string before Decode is reached.
        if (global::System.String.IsNullOrEmpty(text))
        {
            return global::System.String.Empty;
        }
        // The decoded bytes are read as UTF-8; any padding bits were already dropped by the byte
        // count in Decode.
        var bytes = Decode(text);
        return global::System.Text.Encoding.UTF8.GetString(bytes);
    }

    private static global::System.Boolean IsBitSet(global::System.Byte value, global::System.Int32 bit)
    {
        // bit must be between 0 and 7; other values go past the end of BitMasks and throw.
        return (value & BitMasks[bit]) != 0;
    }

    private static global::System.Byte SetBit(global::System.Byte value, global::System.Int32 bit, global::System.Boolean isSet)
    {
        // Only sets bits, never clears them, so callers must start from a zero byte, as both
        // Encode and Decode do with new arrays.
        var result = value;
        if (isSet)
        {
            // The cast is needed because the bitwise OR of two bytes produces an int in C#.
            result = (byte)(value | BitMasks[bit]);
        }
        return result;
    }

    // ------------------------------------------------------------------------
    //  ** members
    // ------------------------------------------------------------------------

    private static readonly global::System.Char[] Alphabet = new[]
    {
        '0', '1', '2', '3',
        '4', '5', '6', '7',
        '8', '9', 'A', 'B',
        'C', 'D', 'E', 'F',
        'G', 'H', 'J', 'K',
        'M', 'N', 'P', 'Q',
        'R', 'S', 'T', 'V',
        'W', 'X', 'Y', 'Z'
    };

    /// <summary>
    /// Masks indexed by bit position, least significant first; both IsBitSet and SetBit use them.
    /// </summary>
    private static readonly global::System.Byte[] BitMasks = new global::System.Byte[]
    {
        0x1, // 00000001
        0x2, // 00000010    
        0x4, // 00000100
        0x8, // 00001000
        0x10, // 00010000
        0x20, // 00100000
        0x40, // 01000000
        0x80,//10000000
    };

    /// <summary>
    /// Read-only view of CompatibleChars used by Decode.
    /// </summary>
    private static global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Char> Aliases { get {
        return CompatibleChars;
    }
    }
    /// <summary>
    /// Read-only view of CharValues used by Decode.
    /// </summary>
    private static global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Byte> Values { get {
        return CharValues;
    }
    }

    /// <summary>
    /// Maps letters absent from the alphabet to the characters they resemble, so hand-typed input
    /// still decodes. Only these uppercase letters are mapped.
    /// </summary>
    private static readonly global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Char> CompatibleChars = new global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Char>
    {
        // compatible
        { 'I', '1' },
        { 'L', '1' },
        { 'O', '0' }, // number
        { 'U', 'V' }
    };

    /// <summary>
    /// Inverse of Alphabet: each alphabet character maps to its index, 0 to 31. Decode looks up
    /// every character here after mapping aliases.
    /// </summary>
    private static readonly global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Byte> CharValues = new global::System.Collections.Generic.Dictionary<global::System.Char, global::System.Byte>
    {
        { '0', 0 },
        { '1', 1 },
        { '2', 2 },
        { '3', 3 },
        { '4', 4 },
        { '5', 5 },
        { '6', 6 },
        { '7', 7 },
        { '8', 8 },
        { '9', 9 },

        { 'A', 10 },
        { 'B', 11 },
        { 'C', 12 },
        { 'D', 13 },
        { 'E', 14 },
        { 'F', 15 },
        { 'G', 16 },
        { 'H', 17 },
        { 'J', 18 },
        { 'K', 19 },
        { 'M', 20 },
        { 'N', 21 },
        { 'P', 22 },
        { 'Q', 23 },
        { 'R', 24 },
        { 'S', 25 },
        { 'T', 26 },
        { 'V', 27 },
        { 'W', 28 },
        { 'X', 29 },
        { 'Y', 30 },
        { 'Z', 31 },
    };

    // ------------------------------------------------------------------------
}
