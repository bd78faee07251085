using C1.Document;
using System;
using System.Runtime.InteropServices;

namespace VeltaZa;
/// <summary>
/// Twipとの変換を行います。
/// </summary>
internal static class TwipsUtils
{
    /// <summary>
    /// DeviceContextの取得
    /// </summary>
    /// <param name="hWnd"></param>
    /// <returns></returns>
    [DllImport("user32.dll")]
    static extern IntPtr GetDC(IntPtr hWnd);

    /// <summary>
    /// DeviceContextの解放
    /// </summary>
    /// <param name="hWnd"></param>
    /// <param name="hDC"></param>
    /// <returns></returns>
    [DllImport("user32.dll")]
    static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

    /// <summary>
    /// DeviceContextの値を取得
    /// </summary>
    /// <param name="hdc"></param>
    /// <param name="devCap"></param>
    /// <returns></returns>
    [DllImport("gdi32.dll")]
    static extern int GetDeviceCaps(IntPtr hdc, int devCap);


    /// <summary>
    /// twipをピクセルに変換する
    /// </summary>
    /// <param name="twips"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static double ConvertTwipsToPixels(double twips, MeasureDirection direction)
    {
        // Twips are 1/1440 inch. At 96 PPI, 1440 twips gives 96 pixels.
        return twips * (double)GetPPI(direction) / 1440d;
    }


    /// <summary>
    /// ピクセルをtwipに変換する
    /// </summary>
    /// <param name="pixels"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static double ConvertPixelsToTwips(double pixels, MeasureDirection direction)
    {

        // A PPI of 0 would give infinity here, since this divides by the screen resolution.
        return pixels * 1440 / GetPPI(direction);
    }


    /// <summary>
    /// インチあたりのピクセルを取得する(ピクセル解像度)
    /// </summary>
    /// <param name="direction">横方向または縦方向</param>
    /// <returns></returns>
    public static int GetPPI(MeasureDirection direction)
    {
        // デスクトップの画面のハンドルを取得
        IntPtr desktopWindow = GetDC(IntPtr.Zero);

        // The resolution is read from the desktop device context on every call, so every
        // conversion that uses it pays for one GetDC and ReleaseDC pair.
        int dpi;
        if (direction == MeasureDirection.Horizontal)
        {
            // The two axes are queried separately because GDI reports horizontal and vertical
            // logical DPI independently.
            dpi = GetDeviceCaps(desktopWindow, 88); // X-axis (LOGPIXELSX)
        }
        else
        {
            dpi = GetDeviceCaps(desktopWindow, 90); // Y-axis (LOGPIXELSY)
        }

        // The DC must be released with the same window handle that GetDC was called with, here the
        // desktop (zero).
        ReleaseDC(IntPtr.Zero, desktopWindow);

        return dpi;
    }

    /// <summary>
    /// mmをTwipに変換
    /// </summary>
    /// <param name="mmValue"></param>
    /// <returns></returns>
    public static double mmToTwip(double mmValue)
    {
        // 56.692913386 is 1440 / 25.4, the number of twips per millimetre. For example, 10 mm
        // gives about 566.9 twips.
        return mmValue * 56.692913386;
    }

    /// <summary>
    /// twipをmmに変換
    /// </summary>
    /// <param name="twipValue"></param>
    /// <returns></returns>
    public static double twipToMm(double twipValue)
    {
        return twipValue / 56.692913386;
    }

    /// <summary>
    /// mmをピクセルに変換
    /// </summary>
    /// <param name="mmValue"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static double mmToPixel(double mmValue, MeasureDirection direction)
    {
        // Millimetres become centimetres and then inches (divided by 2.54), and the result is
        // scaled by PPI. For example, 25.4 mm at 96 PPI gives 96 pixels.
        return (mmValue / 10) * (double)GetPPI(direction) / 2.54d;
    }

    /// <summary>
    /// ピクセルをmmに変換
    /// </summary>
    /// <param name="pixel"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static double PixelTomm(double pixel, MeasureDirection direction)
    {
        // This is the inverse of mmToPixel. For example, 96 pixels at 96 PPI gives 25.4 mm.
        return pixel * 2.54d * 10 / GetPPI(direction);
    }
}
