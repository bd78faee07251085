/*
 * Builds the splash window from its XAML, then sets its logo image from the Images folder under
 * the application's base directory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Prisarix.Splash
{
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
            aboutLogo.Source = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "Images/SplashLogo.png", UriKind.Absolute));
        }
    }
}
