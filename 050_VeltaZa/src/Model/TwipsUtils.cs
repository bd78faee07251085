/*
 * Converts lengths between millimetres, twips and screen pixels, asking Windows for the desktop's
 * logical pixels per inch on every pixel conversion so results follow the current display setting.
 */
using System;


namespace VeltaZa.Model
{
    internal static class TwipsUtils
    {
        /// <summary>
        /// Twips per millimetre: mmToTwip(10) gives about 566.93, and twipToMm reverses it.
        /// </summary>
        private const double TWIP_RATE = 56.692913386;
        private const double PixelToMmRate = 2.54;

        // twipsをpixelに変換するときに必要なWin32 API関数
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ReleaseDC(IntPtr hwnd, IntPtr hDC);
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int devCap);


        // twips→pixel variable
        public static double ConvertTwipsToPixels(double twips, MeasureDirection direction)
        {
            return (double)(twips * GetPPI(direction) / 1440);//1440 twips=1 inch
        }
        // pixel → twips
        public static double ConvertPixelsToTwips(double pixels, MeasureDirection direction)
        {
            return (double)(pixels * 1440 / GetPPI(direction));
        }

        //pixe per inch縦横のみ
        public static int GetPPI(MeasureDirection direction)
        {
            // IntPtr.Zero がDesktopのWindowハンドル
            IntPtr hdc = GetDC(IntPtr.Zero);
            int ret;
            // Standard GetDeviceCaps indices for horizontal and vertical logical pixels per inch;
            // any direction other than Horizontal reads the vertical value.
            const int LOGPIXELSX = 88, LOGPIXELSY = 90;
            if (direction == MeasureDirection.Horizontal)
                ret = GetDeviceCaps(hdc, LOGPIXELSX);
            else
                ret = GetDeviceCaps(hdc, LOGPIXELSY);
            // The desktop DC must be released each time, since GetPPI takes a new one on every
            // call.
            ReleaseDC(IntPtr.Zero, hdc);
            return ret;
        }

        public static double mmToTwip(double mmValue)
        {
            return mmValue * TWIP_RATE;
        }

        public static double twipToMm(double twipValue)
        {
            return twipValue / TWIP_RATE;
        }

        public static double mmToPixel(double mmValue, MeasureDirection direction)
        {                                                             //mmが基調単位なのでcmに変換している
            return mmValue / 10.0 * GetPPI(direction) / PixelToMmRate;//ここはInchの変換
        }

        public static double PixelTomm(double pixel, MeasureDirection direction)
        {
            // Inverse of mmToPixel: at 96 pixels per inch, 96 pixels gives 96*2.54*10/96 = 25.4
            // mm.
            return pixel * PixelToMmRate * 10 / GetPPI(direction);

        }

    }
}
