/*
 * WPF TextBox placed on an InkCanvas that turns report-style settings into WPF properties. A
 * Japanese alignment word sets both horizontal and vertical alignment, a bold flag sets
 * FontWeight, and the millimetre properties convert through TwipsUtils to canvas position and
 * pixel size. It raises PropertyChanged for views and releases a composite of disposables through
 * IDisposable.
 */
using C1.Document;
using C1.WPF.Input;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;

namespace VeltaZa
{
	public class FlexTextBox : TextBox, INotifyPropertyChanged, IDisposable
	{
		public string Align
		{
			get => _align;
			set
			{
				// A null value is ignored, and the previous alignment stays in force.
				if (value == null) return;

				_align = value;

				// Horizontal part: 左 (left) or デフォルト gives Left, a 中央 start or 上中央/下中央 gives
				// Center, and 右 gives Right; a word matching none of these is still stored but
				// leaves the current alignment unchanged.
				if (_align.StartsWith('左') || _align == "デフォルト")
				{
					TextAlignment = System.Windows.TextAlignment.Left;
				}
				else if (_align.StartsWith("中央") || Align == "上中央" || _align == "下中央")
				{
					TextAlignment = System.Windows.TextAlignment.Center;
				}
				else if (_align.StartsWith('右'))
				{
					TextAlignment = System.Windows.TextAlignment.Right;
				}

				// The vertical part is read from the end of the word, and 上中央 needs its own case
				// because it ends in 中央; for example, 上中央 yields Center horizontally and Top
				// vertically, while 中央下 yields Center and Bottom.
				if (_align.EndsWith('上') || _align == "デフォルト" || Align == "上中央")
				{
					VerticalContentAlignment = VerticalAlignment.Top;
				}
				else if (_align.EndsWith('下') || _align == "下中央")
				{
					VerticalContentAlignment = VerticalAlignment.Bottom;
				}
				else if (_align.EndsWith("中央"))
				{
					VerticalContentAlignment = VerticalAlignment.Center;
				}
			}
		}
		/// <summary>
		/// Only the stored word starts as デフォルト; TextAlignment and VerticalContentAlignment keep
		/// their TextBox defaults until Align is set.
		/// </summary>
		private string _align = "デフォルト";

		public bool IsBold
		{
			get => _isBold;
			set
			{
				_isBold = value;

				if (value)
				{
					FontWeight = FontWeights.Bold;
				}
				else
				{
					FontWeight = FontWeights.Normal;
				}
			}
		}

		private bool _isBold = false;


		public double TopMM
		{
			get => TwipsUtils.PixelTomm(InkCanvas.GetTop(this), MeasureDirection.Vertical);
			set => InkCanvas.SetTop(this, TwipsUtils.mmToPixel(value, MeasureDirection.Vertical));
		}
		public double LeftMM
		{
			get => TwipsUtils.PixelTomm(InkCanvas.GetLeft(this), MeasureDirection.Horizontal);
			set => InkCanvas.SetLeft(this, TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal));
		}
		public double HeightMM
		{
			get => TwipsUtils.PixelTomm(Height, MeasureDirection.Vertical);
			set => Height = TwipsUtils.mmToPixel(value, MeasureDirection.Vertical);
		}
		public double WidthMM
		{
			get => TwipsUtils.PixelTomm(Width, MeasureDirection.Horizontal);
			set => Width = TwipsUtils.mmToPixel(value, MeasureDirection.Horizontal);
		}
		public WritingMode WritingMode
		{
			get => _writingMode;
			set => _writingMode = value;
		}
		public bool WordWrap
		{
			get => _wordWrap;
			set => _wordWrap = value;
		}
		public double LineSpacing
		{
			get => _lineSpacing;
			set => _lineSpacing = value;
		}

		/// <summary>
		/// These three values are only stored; nothing in this class applies them to the TextBox.
		/// </summary>
		private WritingMode _writingMode;
		private bool _wordWrap;
		private double _lineSpacing;

		private CompositeDisposable Disposable { get; } = new();

		void IDisposable.Dispose()
		{
			disposables.Dispose();
		}

		private CompositeDisposable disposables = new();

		// INotifyPropertyChanged
		public event PropertyChangedEventHandler? PropertyChanged;
		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null!)
		{
			// プロパティ値がセットされたということをView側に通知する。
			// 通知を投げる際に、プロパティ名を教えてあげる。
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
		}
	}
}
