using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Docking;
using C1.WPF.TabControl;
using Math = System.Math;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents a group element of the docking control panel.
    /// </summary>
    /// <remarks>
    /// C1DockGroup is used to group docking controls, including <see cref="C1DockTabControl"/> and child <see cref="C1DockGroup"/>,
    /// and is placed as child element in the panel(<see cref="C1DockControlPanel"/>).
    /// </remarks>
    [C1TemplatePart(Name = "DockedHost", Type = typeof(C1DockControlPanel))]
    public class C1DockGroup : ItemsControl
    {
        internal DockAdapter<C1DockControlPanel> Adapter;
        internal DockAdapter<ContentPresenter> DesignTimeAdapter;

        /// <summary>
        /// Gets or sets the location of the dock group.
        /// </summary>
        public Dock Dock
        {
            get { return (Dock)GetValue(DockProperty); }
            set { SetValue(DockProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Dock"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DockProperty =
            DependencyProperty.Register("Dock", typeof(Dock), typeof(C1DockGroup),
                new PropertyMetadata((s, e) =>
                {
                    // Changing Dock also turns the splitter to the matching orientation before the
                    // panels are laid out again.
                    var cell = (C1DockGroup)s;
                    cell.Splitter.Orientation = C1.WPF.Core.DockEx.GetOrientation(cell.Dock);
                    C1DockControl.InvalidatePanels(cell);
                }));

        /// <summary>
        /// Gets or sets the width of the dock group.
        /// </summary>
        public double DockWidth
        {
            get { return (double)GetValue(DockWidthProperty); }
            set { SetValue(DockWidthProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DockWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DockWidthProperty =
            DependencyProperty.Register("DockWidth", typeof(double), typeof(C1DockGroup),
                new PropertyMetadata((double)400));

        /// <summary>
        /// Gets or sets the height of the dock group.
        /// </summary>
        public double DockHeight
        {
            get { return (double)GetValue(DockHeightProperty); }
            set { SetValue(DockHeightProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DockHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DockHeightProperty =
            DependencyProperty.Register("DockHeight", typeof(double), typeof(C1DockGroup),
                new PropertyMetadata((double)300));

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.ItemsControl.ItemsChanged" /> event.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // Every item must be a group or a tab control; anything else throws, even after the
            // collection has changed.
            foreach (var item in Items)
            {
                if (!(item is C1DockGroup || item is C1DockTabControl))
                {
                    throw new ArgumentException("Invalid child");
                }
            }
            if (e.OldItems != null)
            {
                foreach (var old in e.OldItems)
                {
                    // Detaches removed tabs from their presenters so the presenter no longer shows
                    // them.
                    if (old is C1DockTabControl)
                    {
                        (old as C1DockTabControl).Adapter.Presenter.Content = null;
                    }
                }
            }
            C1DockControl.InvalidatePanels(this);
        }

        internal C1DockControlPanel Panel
        {
            get { return Adapter.Presenter; }
        }

        /// <summary>
        /// Builds the control's visual tree when the template has been successfully applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Outside design mode the panel created in the constructor stays the adapter's
            // presenter.
            if (C1DockControl.IsDesignMode)
            {
                var host = GetTemplateChild("DockedHost") as C1DockControlPanel;
                if (host != null)
                {
                    host.Control = this;
                    Adapter = new DockAdapter<C1DockControlPanel>(host, this);
                    C1DockControl.InvalidatePanels(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dock mode of the dock group.
        /// </summary>
        public DockMode DockMode
        {
            get { return (DockMode)GetValue(DockModeProperty); }
            set { SetValue(DockModeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="DockMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DockModeProperty =
            DependencyProperty.Register("DockMode", typeof(DockMode), typeof(C1DockGroup),
                new PropertyMetadata((s, e) =>
                {
                    var group = (C1DockGroup)s;
                    var root = C1DockControl.GetRoot(group);
                    if (root != null)
                    {
                        root.OnDockModeChanged(new ItemDockModeChangedEventArgs
                        {
                            Control = group,
                            OldValue = (DockMode)e.OldValue,
                            NewValue = (DockMode)e.NewValue
                        });
                        root.InvalidatePanels();
                    }
                }));

        /// <summary>
        /// Each group owns one splitter, which BuildTree places between this group and the items
        /// after it.
        /// </summary>
        internal C1DockSplitter Splitter = new C1DockSplitter
        {
            Orientation = Orientation.Horizontal
        };

        internal Node HorizontalNode, VerticalNode;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockGroup"/> class.
        /// </summary>
        public C1DockGroup()
        {
            // Only in design mode does the group get a default style and a presenter wrapping
            // itself for its parent panel.
            if (C1DockControl.IsDesignMode)
            {
                this.DefaultStyleKey = typeof(C1DockGroup);
                ContentPresenter presenter = new ContentPresenter();
                presenter.Content = this;
                DesignTimeAdapter = new DockAdapter<ContentPresenter>(presenter, this);
            }
            Adapter = new DockAdapter<C1DockControlPanel>(new C1DockControlPanel { Control = this }, this);
        }
    }
}
