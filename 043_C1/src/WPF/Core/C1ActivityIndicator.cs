using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    public class C1ActivityIndicator : Control, INotifyPropertyChanged
    {
        #region ctors

        /// <summary>
        /// Initializes new instance of <see cref="C1ActivityIndicator"/>
        /// </summary>
        public C1ActivityIndicator()
        {
            // This ties the control to its default style and template.
            DefaultStyleKey = typeof(C1ActivityIndicator);
        }
        #endregion

        /// <summary>
        /// Ellipse diameter.
        /// </summary>
        public double EllipseDiameter {
            get;
            private set;
        } = 8d;

        /// <summary>
        /// Gets the distance between top of ActivityIndicator and ellipses below.
        /// </summary>
        public Thickness EllipseOffset { 
            get;
            private set;
        } = new Thickness(0d, 0d, 0d, 0d);

        #region INotifyPropertyChanged

        //----------------------------------------------------------------------

        /// <summary>
        /// Property changed event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        //----------------------------------------------------------------------
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            //To Apply properties to loading animation:
            VisualStateManager.GoToState(this, "Active", true);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // Sizing is based on the smaller side. For 200x100: min = 100, diameter = 12.5, offset
            // left = (200 - 100) / 2 = 50, top = 50.
            var minSize = Math.Min(sizeInfo.NewSize.Width, sizeInfo.NewSize.Height);
            EllipseDiameter = minSize / 8;
            EllipseOffset = new Thickness((sizeInfo.NewSize.Width - minSize) / 2, sizeInfo.NewSize.Height / 2, 0, 0);
            // These are plain CLR properties, so the template sees new values only through these
            // notifications. Both values are assigned before either is raised.
            OnPropertyChanged(nameof(EllipseDiameter));
            OnPropertyChanged(nameof(EllipseOffset));
        }
    }
}
