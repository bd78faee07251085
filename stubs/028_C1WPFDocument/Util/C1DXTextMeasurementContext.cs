// Stand-in for C1.WPF.Document's DirectWrite measurement context (C1DXTextMeasurementContext): a
// DirectWrite factory of its own and a text layout on it, for measuring text where no DirectX
// graphics is at hand, and the fonts that glyphs missing from a run's font are looked for in.
using System;
using C1.Document;
using C1.Document.Util;
using C1.Util.DX.DirectWrite;

namespace C1.WPF.Document.Util
{
    public class C1DXTextMeasurementContext : IC1DXTextLayoutOwner, IC1TextMeasurementContext, IDisposable
    {
        /// <summary>
        /// The fonts that glyphs missing from a run's font are looked for in, in order: wide
        /// Unicode coverage first, then the East Asian scripts and symbols.
        /// </summary>
        public static readonly string[] FallbackFonts =
        {
            "Segoe UI", "Arial Unicode MS", "MS Gothic", "SimSun", "Malgun Gothic", "Segoe UI Symbol",
        };

        Factory _factory;
        C1DXTextLayout _textLayout;

        public C1DXTextMeasurementContext()
        {
            _factory = Factory.Create(FactoryType.Shared);
            _textLayout = new C1DXTextLayout(this);
        }

        public C1TextLayout TextLayout => _textLayout;

        public Factory Factory => _factory;

        public string DefaultFont => "Arial";

        string[] IC1DXTextLayoutOwner.FallbackFonts => FallbackFonts;

        /// <summary>
        /// Text is measured in DIPs (96 dpi).
        /// </summary>
        public double ToPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, unit, 96d);
        public double ToPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, unit, 96d);
        public double FromPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, 96d, unit);
        public double FromPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip) => Unit.Convert(value, 96d, unit);

        public void Dispose()
        {
            (_textLayout as IDisposable)?.Dispose();
            _textLayout = null;
            _factory?.Dispose();
            _factory = null;
        }
    }
}
