/*
 * Hosts a single C1DockTabControl (through its adapter's presenter) plus that control's splitter,
 * and slides them in and out by animating a private Time value between 0 and 1. SetTabControl is
 * the entry point: it evicts whatever was shown and installs the new control, starting a
 * storyboard toward 1, while Hide starts a storyboard back toward 0 whose completion calls
 * SetTabControl(null). Every change of Time invalidates measure, so MeasureOverride reports the
 * full size scaled by Time, and ArrangeOverride places the content at full size and clips it to
 * the shrinking panel. The root C1DockControl, found by walking up the visual tree, receives the
 * opening, opened, closing and closed notifications.
 */
namespace C1.WPF.Docking
{
    using C1.WPF.Core;

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Media;

    public class C1DockSlidingPanel : Panel
    {
        #region Fields and properties
        /// <summary>
        /// Registered under the name "Time" so that the storyboard's PropertyPath("Time") can
        /// animate the private Time wrapper below; 0 means fully hidden and 1 fully shown.
        /// </summary>
        private static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(double), typeof(C1DockSlidingPanel), new PropertyMetadata(0.0, OnTimePropertyChanged));

        /// <summary>
        /// Replaced with a new storyboard by each Install and Hide, and stopped and cleared by
        /// Evict.
        /// </summary>
        private Storyboard st; // animation definition

        private C1DockTabControl TabControl;
        /// <summary>
        /// True from Hide until the closing animation finishes; while set, SetTabControl treats
        /// even the same tab control as a change, so re-showing it cancels the hide.
        /// </summary>
        private bool Hiding;
        /// <summary>
        /// Size of content plus splitter at Time = 1, computed in MeasureOverride and reused by
        /// ArrangeOverride to place children at full size.
        /// </summary>
        private Size fullSize;

        const double empty = 0.0;

        /// <summary>
        /// Walks visual parents one by one and returns the first C1DockControl ancestor, or null
        /// once the top of the tree is passed without finding one.
        /// </summary>
        private C1DockControl GetRootVisually()
        {
            DependencyObject parentVisual = this;

            do
            {
                parentVisual = VisualTreeHelper.GetParent(parentVisual);

                if (parentVisual == null)
                {
                    return null;
                }
            } while (!(parentVisual is C1DockControl));

            return (C1DockControl)parentVisual;
        }

        /// <summary>
        /// Tears down the current tab control: raises the closed notification, drops splitters,
        /// hides remaining children for docked modes other than Default and Floating, and stops the
        /// animation. Does nothing when no tab control is installed.
        /// </summary>
        private void Evict()
        {
            var root = this.GetRootVisually();

            if (this.TabControl != null)
            {
                if (root != null)
                {
                    root.OnSlidingClosed(new SlidingEventArgs() { TabItem = this.TabControl.SelectedItem as C1DockTabItem });
                }

                // Index is stepped back after each removal so the child that slides into slot i is
                // not skipped.
                for (int i = 0; i < this.Children.Count; ++i)
                {
                    if (this.Children[i] is C1DockSplitter)
                    {
                        this.Children.RemoveAt(i);
                        --i;
                    }

                    if (this.TabControl.DockMode != DockMode.Default && this.TabControl.DockMode != DockMode.Floating)
                    {
                        this.Children[i].Visibility = Visibility.Collapsed;
                    }
                }

                this.TabControl = null;

                // Removes the clip set by ArrangeOverride, since the panel no longer shows sliding
                // content.
                this.Clip = null;
                if (this.st != null)
                {
                    this.st.Stop();
                    this.st = null;
                }
            }
        }

        /// <summary>
        /// Completed handler of the opening storyboard, forwarding the selected tab item to the
        /// root's opened notification.
        /// </summary>
        private void Opened(object sender, EventArgs e)
        {
            var root = this.GetRootVisually();

            if (root != null)
            {
                root.OnSlidingOpened(new SlidingEventArgs() { TabItem = this.TabControl.SelectedItem as C1DockTabItem });
            }
        }

        /// <summary>
        /// Completed handler of the closing storyboard; passing null makes SetTabControl evict the
        /// current tab control, which raises the closed notification.
        /// </summary>
        private void Closed(object sender, EventArgs e)
        {
            this.SetTabControl(null);
        }

        /// <summary>
        /// Expects TabControl to be set already; starts the opening animation from 0, keeps only
        /// the presenter among existing children, then adds the presenter and splitter if they are
        /// not already children, and aligns the panel to the docked edge.
        /// </summary>
        private void Install()
        {
            var root = this.GetRootVisually();
            // Starting from 0 makes SetStoryboard(1) use the full sliding duration, since the
            // duration is scaled by the distance still to travel.
            this.Time = 0;

            this.SetStoryboard(1); // sets up the opening storyboard

            // opening
            if (root != null)
            {
                root.OnSlidingOpening(new SlidingEventArgs() { TabItem = this.TabControl.SelectedItem as C1DockTabItem });
            }

            this.st.Completed += this.Opened;
            this.st.Begin(); // actually begin animation

            for (int i = 0; i < this.Children.Count; ++i)
            {
                if (this.Children[i] == this.TabControl.Adapter.Presenter)
                {
                    this.Children[i].Visibility = Visibility.Visible;
                }
                else
                {
                    this.Children.RemoveAt(i);
                    --i;
                }
            }


            // Content is cleared before being set to the tab control so the tab control is set
            // afresh as the presenter's content when it was elsewhere.
            if (this.TabControl.Adapter.Presenter.Content != this.TabControl)
            {
                this.TabControl.Adapter.Presenter.Content = null;
                this.TabControl.Adapter.Presenter.Content = this.TabControl;
            }

            this.TabControl.Adapter.Presenter.Visibility = Visibility.Visible;
            C1DockControl.AddIfNew(this, this.TabControl.Adapter.Presenter);
            C1DockControl.AddIfNew(this, this.TabControl.Splitter);

            // Aligning to the docked edge and stretching along it makes the panel grow away from
            // that edge as Time rises; other Dock values leave the alignment unchanged.
            switch (this.TabControl.Dock)
            {
                case Dock.Left:
                    this.HorizontalAlignment = HorizontalAlignment.Left;
                    this.VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                case Dock.Top:
                    this.HorizontalAlignment = HorizontalAlignment.Stretch;
                    this.VerticalAlignment = VerticalAlignment.Top;
                    break;
                case Dock.Right:
                    this.HorizontalAlignment = HorizontalAlignment.Right;
                    this.VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                case Dock.Bottom:
                    this.HorizontalAlignment = HorizontalAlignment.Stretch;
                    this.VerticalAlignment = VerticalAlignment.Bottom;
                    break;
            }
        }

        internal void SetTabControl(C1DockTabControl tabControl)
        {
            // Same tab control while not hiding is a no-op; otherwise the old one is evicted and,
            // if a new one is given, installed with a fresh opening animation.
            if (tabControl != this.TabControl || this.Hiding)
            {
                this.Evict();

                this.TabControl = tabControl;

                this.Hiding = false;

                if (tabControl != null)
                {
                    this.Install();
                }
            }
        }

        /// <summary>
        /// Ignored when nothing is shown or a hide is already running, so repeated calls do not
        /// restart the closing animation.
        /// </summary>
        internal void Hide()
        {
            if (this.TabControl != null && !this.Hiding)
            {
                this.Hiding = true;

                var root = this.GetRootVisually();

                if (root != null)
                {
                    root.OnSlidingClosing(new SlidingEventArgs() { TabItem = this.TabControl.SelectedItem as C1DockTabItem });
                }

                // Stopping a WPF storyboard drops its animated value and Time falls back to its
                // base value, so the current position is saved and restored to let the closing
                // animation start where the opening one was.
                var backupTime = this.Time;

                this.st.Stop();
                this.st = null;

                this.Time = backupTime;
                // Duration becomes proportional to the current Time: with 0.2 s total and Time at
                // 0.6, closing takes 0.12 s.
                this.SetStoryboard(0);

                this.st.Completed += this.Closed;
                this.st.Begin();
            }
        }

        private double Time
        {
            get
            {
                return (double)this.GetValue(TimeProperty);
            }
            set
            {
                this.SetValue(TimeProperty, value);
            }
        }

        // recalculates measures on animation update
        private static void OnTimePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as C1DockSlidingPanel).InvalidateMeasure();
        }

        // creates the storyboard animating the time position toward the given value
        private void SetStoryboard(double to)
        {
            this.st = new Storyboard();

            var root = this.GetRootVisually();

            var time = root == null ? TimeSpan.FromSeconds(0.2) : root.SlidingDuration;

            // Duration is scaled by the distance left; opening from 0 to 1 takes the full
            // duration, while a target equal to the current Time gives a zero duration.
            time = TimeSpan.FromTicks((long)(time.Ticks * Math.Abs(to - this.Time)));

            var unfurl = new DoubleAnimation() { To = to, Duration = time };
            st.Children.Add(unfurl);

            // Storyboard targets this panel and its Time property; the caller must hook Completed
            // and call Begin.
            Storyboard.SetTarget(st, this);

            Storyboard.SetTargetProperty(st, new PropertyPath("Time"));
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Measures the splitter unconstrained, sizes the content along the docking axis from
        /// DockHeight or DockWidth limited by the space left after the splitter, measures the
        /// presenter at that full size, then reports the main axis scaled by Time and zero across
        /// it. Returns Size.Empty when no tab control is installed.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.TabControl == null)
            {
                return Size.Empty;
            }

            // set measurements to that of the splitter bar, that's an important part of our opening area
            this.TabControl.Splitter.Measure(
                new Size(Double.PositiveInfinity, Double.PositiveInfinity));

            double contentLength;
            double parentLength;

            // Vertical orientation uses heights along the docking axis and keeps the available
            // width across it; the else branch mirrors this with widths.
            if (DockEx.GetOrientation(this.TabControl.Dock) == System.Windows.Controls.Orientation.Vertical)
            {
                // Example: splitter 5, DockHeight 200; available 3 gives content 0, available 150
                // gives content 145, available 300 gives content 200 and the main axis is cut to
                // 205.
                if (availableSize.Height < empty + this.TabControl.Splitter.DesiredSize.Height)
                {
                    // not even the splitter fits
                    contentLength = 0;
                }
                else if (availableSize.Height <
                          empty + this.TabControl.Splitter.DesiredSize.Height + this.TabControl.DockHeight)
                {
                    // the content gets what remains after the splitter
                    contentLength = availableSize.Height - empty - this.TabControl.Splitter.DesiredSize.Height;
                }
                else
                {
                    // this is totally normal: the splitter needs some space, and the content wants loads more
                    contentLength = this.TabControl.DockHeight;

                    // we increase our own desired size, so that animating toward zero causes the right effect
                    availableSize.Height = empty + this.TabControl.Splitter.DesiredSize.Height + this.TabControl.DockHeight;
                }

                parentLength = availableSize.Width;
            }
            else
            {
                if (availableSize.Width < empty + this.TabControl.Splitter.DesiredSize.Width)
                {
                    // not even the splitter fits
                    contentLength = 0;
                }
                else if (availableSize.Width <
                          empty + this.TabControl.Splitter.DesiredSize.Width + this.TabControl.DockWidth)
                {
                    // the content gets what remains after the splitter
                    contentLength = availableSize.Width - empty - this.TabControl.Splitter.DesiredSize.Width;
                }
                else
                {
                    contentLength = this.TabControl.DockWidth;

                    // we increase our own desired size, so that animating toward zero causes the right effect
                    availableSize.Width = empty + this.TabControl.Splitter.DesiredSize.Width + this.TabControl.DockWidth;
                }

                parentLength = availableSize.Height;
            }

            // fullsize: this is what we need when our timeline position property equals 1.0
            this.fullSize = DockEx.GetOrientation(this.TabControl.Dock) == System.Windows.Controls.Orientation.Vertical
                ? new Size(parentLength, contentLength)
                : new Size(contentLength, parentLength);
            // Presenter is always measured at the full, unanimated size so its layout does not
            // change while the panel slides.
            this.TabControl.Adapter.Presenter.Measure(this.fullSize);

            // what we need at the moment of measure depends on the animated time position
            if (DockEx.GetOrientation(this.TabControl.Dock) == System.Windows.Controls.Orientation.Vertical)
            {
                availableSize.Width = empty;
                // Example: full main length 205 at Time 0.5 reports 102.5, so the parent gives the
                // panel a growing share while opening.
                availableSize.Height *= this.Time;
            }
            else
            {
                availableSize.Width *= this.Time;
                availableSize.Height = empty;
            }

            return availableSize;
        }

        /// <summary>
        /// Places content and splitter at full size with the splitter on the side facing away from
        /// the docked edge, offsetting the content so that the part nearest the splitter shows
        /// first, then clips to the panel bounds. Skips arranging while Time is 0.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.TabControl == null || this.Time == 0)
            {
                return finalSize;
            }

            var presenter = this.TabControl.Adapter.Presenter;

            // We arrange the content and the splitter bar relative to the dock position of the TabControl
            switch (this.TabControl.Dock)
            {
                case Dock.Left:
                    {
                        // Left offset goes negative while animating: final width 102.5, content
                        // 200 and splitter 5 give left = -102.5, so the content's right part and
                        // the splitter are visible.
                        var left = finalSize.Width - this.fullSize.Width - empty - this.TabControl.Splitter.DesiredSize.Width;

                        presenter.Arrange(new Rect(left, empty, this.fullSize.Width, finalSize.Height));
                        this.TabControl.Splitter.Arrange(
                            new Rect(left + this.fullSize.Width, empty, this.TabControl.Splitter.DesiredSize.Width, finalSize.Height));
                        break;
                    }
                case Dock.Top:
                    {
                        var top = finalSize.Height - this.fullSize.Height - empty - this.TabControl.Splitter.DesiredSize.Height;
                        presenter.Arrange(new Rect(empty, top, finalSize.Width, this.fullSize.Height));
                        this.TabControl.Splitter.Arrange(
                            new Rect(empty, top + this.fullSize.Height, finalSize.Width, this.TabControl.Splitter.DesiredSize.Height));
                        break;
                    }
                case Dock.Right:
                    // For Right and Bottom the splitter sits at the origin and the content follows
                    // it, extending past the panel's far edge until the clip hides the overflow.
                    this.TabControl.Splitter.Arrange(
                        new Rect(empty, empty, this.TabControl.Splitter.DesiredSize.Width, finalSize.Height));
                    presenter.Arrange(
                        new Rect(
                            empty + this.TabControl.Splitter.DesiredSize.Width,
                            empty,
                            this.fullSize.Width,
                            finalSize.Height));
                    break;
                case Dock.Bottom:
                    this.TabControl.Splitter.Arrange(
                        new Rect(empty, empty, finalSize.Width, this.TabControl.Splitter.DesiredSize.Height));
                    presenter.Arrange(
                        new Rect(
                            empty,
                            empty + this.TabControl.Splitter.DesiredSize.Height,
                            finalSize.Width,
                            this.fullSize.Height));
                    break;
            }

            // we don't want to bleed on neighbours
            this.Clip =
                new RectangleGeometry { Rect = new Rect(empty, empty, finalSize.Width, finalSize.Height) };

            return finalSize;
        }


        #endregion
    }
}
