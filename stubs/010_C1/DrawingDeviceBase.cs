// Stand-in for the barcode engine's DrawingDeviceBase (C1.BarCode): the direction and bounds of a
// drawing device, and the transform that turns a barcode drawn left to right into that direction.
using System.Windows;
using System.Windows.Media;

namespace C1.BarCode
{
    internal abstract class DrawingDeviceBase
    {
        protected DrawingDeviceBase(BarCodeDirection direction, Rect bounds)
        {
            ApplyBounds(direction, bounds);
        }

        /// <summary>
        /// Rotates the drawing about the centre of the bounds: none for left to right, 180 degrees
        /// for right to left, 90 for top to bottom, 270 for bottom to top.
        /// </summary>
        public Transform Transform { get; private set; } = Transform.Identity;

        public virtual void SetBounds(BarCodeDirection direction, Rect bounds)
        {
            ApplyBounds(direction, bounds);
        }

        private void ApplyBounds(BarCodeDirection direction, Rect bounds)
        {
            double angle;
            switch (direction)
            {
                case BarCodeDirection.RightToLeft:
                    angle = 180;
                    break;
                case BarCodeDirection.TopToBottom:
                    angle = 90;
                    break;
                case BarCodeDirection.BottomToTop:
                    angle = 270;
                    break;
                default:
                    angle = 0;
                    break;
            }
            Transform = angle == 0 || bounds.IsEmpty
                ? Transform.Identity
                : new RotateTransform(angle, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }
    }
}
