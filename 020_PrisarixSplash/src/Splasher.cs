/*
 * Keeps one window set through Splash and shows or closes it on request; both calls do nothing
 * while no window is set.
 */
using System;
using System.Windows.Threading;

namespace Prisarix.Splash
{
    public static class Splasher
    {
        static System.Windows.Window mSplash=null;

        public static System.Windows.Window Splash
        {
            get { return Splasher.mSplash; }
            set { Splasher.mSplash = value; }
        }

        public static void ShowSplash()
        {
            if (mSplash != null) mSplash.Show();
        }

        public static void CloseSplash()
        {
            if (mSplash != null)
            {
                mSplash.Close();
                // After closing, the window is also disposed, but only if its type implements
                // IDisposable.
                if (mSplash is IDisposable) (mSplash as IDisposable).Dispose();
            }
        }
    }
}
