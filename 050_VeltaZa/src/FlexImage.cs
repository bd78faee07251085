/*
 * WPF Image placed on an InkCanvas, whose report picture-scale mode drives its Stretch and whose
 * position and size can be read and written in millimetres. The MM properties convert through
 * TwipsUtils on each access and hold no state of their own.
 */
using C1.Report;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace VeltaZa
{
	public class FlexImage : Image
	{
		public PictureScaleEnum PictureScale
		{
			get => _pictureScale;
			set
			{
				// The report value is kept so the getter can still return AutoSingePage or
				// AutoMultiplePage, which both map to Stretch.None; any value outside the five
				// listed throws.
				_pictureScale = value;
				Stretch = value switch
				{
					PictureScaleEnum.None => Stretch.None,
					PictureScaleEnum.Scale => Stretch.Fill,
					PictureScaleEnum.Clip => Stretch.Uniform,
					PictureScaleEnum.AutoSingePage => Stretch.None,
					PictureScaleEnum.AutoMultiplePage => Stretch.None,
					_ => throw new NotImplementedException(),
				};
			}
		}

		private PictureScaleEnum _pictureScale;

		//FlexImage：幅mm変換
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
	}
}
