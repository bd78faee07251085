/*
 * Places a WPF TextBox on an InkCanvas and lets callers read and write its position and size in
 * millimetres. Each millimetre value is converted through TwipsUtils to the pixel
 * InkCanvas.Top/Left or Height/Width, which are the only stored copies. An alignment keyword
 * string sets both the text alignment and the vertical content alignment.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Reactive;
using System.Reactive.Disposables;
using Reactive.Bindings;
using static VeltaZa.Model.FlexBase;

namespace VeltaZa.Model
{
    public class FlexTextBox : TextBox, INotifyPropertyChanged, IDisposable
    {
        private string _Align;
        private double _topMM;
        private double _leftMM;
        private double _heightMMr;
        private double _widthMMr;

        public string Align
        {
            get
            {
                return _Align;
            }
            // The value must be non-null, because StartsWith is called on it. A keyword that
            // matches no branch leaves the earlier alignment in place. For example, "上中央" skips
            // the StartsWith tests and matches the exact check, so it gives Center, then Top
            // below. "下中央" gives Center, then Bottom.
            set
            {
                _Align = value;

                // "デフォルト" is tested here and in the vertical chain, so it gives Left and Top.
                if (_Align.StartsWith("左") || _Align == "デフォルト")
                {
                    TextAlignment = System.Windows.TextAlignment.Left;

                }
                else if (_Align.StartsWith("中央") || Align == "上中央" || _Align == "下中央")
                {
                    TextAlignment = System.Windows.TextAlignment.Center;

                }
                else if (_Align.StartsWith("右"))
                {
                    TextAlignment = System.Windows.TextAlignment.Right;

                }

                // The exact "上中央" test comes first because that string does not end with "上" and
                // would otherwise fall through to the "中央" suffix branch, giving Center.
                if (_Align.EndsWith("上") || _Align == "デフォルト" || Align == "上中央")
                {
                    VerticalContentAlignment = System.Windows.VerticalAlignment.Top;

                }
                else if (_Align.EndsWith("下") || _Align == "下中央")
                {
                    VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;

                }
                else if (_Align.EndsWith("中央"))
                {
                    VerticalContentAlignment = System.Windows.VerticalAlignment.Center;

                }
            }
        }

        public double TopMM
        {
            get
            {
                // Vertical quantities (top, height) use MeasureDirection.Vertical, and horizontal
                // ones (left, width) use Horizontal, so each axis converts with its own direction.
                return TwipsUtils.PixelTomm(InkCanvas.GetTop(this), MeasureDirection.Vertical);
            }
            set
            {
                InkCanvas.SetTop(this, TwipsUtils.mmToPixel(value, MeasureDirection.Vertical));
            }
        }

        public double LeftMM
        {
            get
            {
                return TwipsUtils.PixelTomm(InkCanvas.GetLeft(this), MeasureDirection.Horizontal);
            }
            set
            {
                InkCanvas.SetLeft(this, TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal));
            }
        }

        public double HeightMM
        {
            get
            {
                return TwipsUtils.PixelTomm(Height, MeasureDirection.Vertical);
            }
            set
            {
                Height = TwipsUtils.mmToPixel(value, MeasureDirection.Vertical);
            }
        }

        public double WidthMM
        {
            get
            {
                return TwipsUtils.PixelTomm(Width, MeasureDirection.Horizontal);
            }
            set
            {
                Width = TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal);
            }
        }

        /// <summary>
        /// Explicit implementation, so callers must cast to IDisposable. Only the disposables field
        /// is disposed here.
        /// </summary>
        void IDisposable.Dispose()
        {
            disposables.Dispose();
        }

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        /// <param name="propertyname">プロパティ名</param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            // CallerMemberName fills propertyname with the calling member's name when it is
            // omitted.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }

        private System.Reactive.Disposables.CompositeDisposable Disposable { get; }
            = new System.Reactive.Disposables.CompositeDisposable();

        private CompositeDisposable disposables = new CompositeDisposable();
    }
}
