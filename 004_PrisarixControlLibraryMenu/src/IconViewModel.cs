/*
 * Gives a menu item its icon as one of three C1 icon templates. Each template is built once in a
 * constructor from a FrameworkElementFactory holding a bitmap or a vector path. The parameterless
 * constructor uses fixed images and path data. The other constructor appends the given image names
 * to the MenuIcons base path and uses the given path data unchanged. IconTemplate picks a template
 * from IconType and IsEnabled, and both setters raise a change notice for IconTemplate so that
 * bound views read it again.
 */
using C1.WPF.Core;
using Prisarix.Core;
using System.Windows;
using System.Windows.Media.Imaging;
using Uri = System.Uri;

namespace Prisarix.ControlLibrary.Menu
{
    public class IconViewModel : NotifyBase
    {
        /// <summary>
        /// Names are appended by plain concatenation, so they must be relative to this folder;
        /// "x.png" becomes ".../Resources/MenuIcons/x.png".
        /// </summary>
        private readonly string resourceBasePath = "pack://application:,,,/Resources/MenuIcons/";

        public IconViewModel()
        {
            FrameworkElementFactory bitmapElement = new(typeof(C1BitmapIcon));
            bitmapElement.SetValue(C1BitmapIcon.SourceProperty, new BitmapImage(new Uri("pack://application:,,,/Resources/Images/icons8-close-window-48.png")));

            BitmapTemplate = new C1IconTemplate
            {
                VisualTree = bitmapElement
            };

            FrameworkElementFactory bitmapGrayElement = new(typeof(C1BitmapIcon));
            bitmapGrayElement.SetValue(C1BitmapIcon.SourceProperty, new BitmapImage(new Uri("pack://application:,,,/Resources/Images/icons8-close-window-48-gray.png")));

            BitmapGrayTemplate = new C1IconTemplate
            {
                VisualTree = bitmapGrayElement
            };

            FrameworkElementFactory pathElement = new(typeof(C1PathIcon));
            pathElement.SetValue(C1PathIcon.DataProperty, "M24.027,46.333c-4.32,16.125-2.103,32.968,6.244,47.426c11.132,19.281,31.892,31.259,54.178,31.259  c8.411,0,16.745-1.729,24.474-5.03l32.507,56.303l12.99-7.5l-32.508-56.305c11.174-8.353,19.19-20.117,22.856-33.802  c4.32-16.125,2.103-32.968-6.244-47.426C127.393,11.978,106.633,0,84.347,0C73.435,0,62.647,2.899,53.148,8.383  C38.69,16.73,28.349,30.208,24.027,46.333z M84.347,15c16.944,0,32.727,9.104,41.188,23.759c6.344,10.988,8.029,23.789,4.745,36.044  c-3.283,12.255-11.143,22.499-22.131,28.842c-7.222,4.169-15.416,6.373-23.699,6.373c-16.944,0-32.727-9.104-41.188-23.759  c-6.344-10.988-8.029-23.788-4.745-36.043C41.801,37.96,49.66,27.717,60.648,21.373C67.87,17.204,76.064,15,84.347,15z");

            PathTemplate = new C1IconTemplate
            {
                VisualTree = pathElement
            };
        }

        public IconViewModel(string imageName, string imageGrayName, string pathData)
        {
            FrameworkElementFactory bitmapElement = new(typeof(C1BitmapIcon));
            // The Uri is built here, so a malformed combined name throws UriFormatException from
            // the constructor.
            bitmapElement.SetValue(C1BitmapIcon.SourceProperty, new BitmapImage(new Uri(resourceBasePath + imageName)));

            BitmapTemplate = new C1IconTemplate
            {
                VisualTree = bitmapElement
            };

            FrameworkElementFactory bitmapGrayElement = new(typeof(C1BitmapIcon));
            bitmapGrayElement.SetValue(C1BitmapIcon.SourceProperty, new BitmapImage(new Uri(resourceBasePath + imageGrayName)));

            BitmapGrayTemplate = new C1IconTemplate
            {
                VisualTree = bitmapGrayElement
            };

            FrameworkElementFactory pathElement = new(typeof(C1PathIcon));
            // The path data is stored as given, with no check in this class.
            pathElement.SetValue(C1PathIcon.DataProperty, pathData);

            PathTemplate = new C1IconTemplate
            {
                VisualTree = pathElement
            };
        }

        public C1IconTemplate PathTemplate { get; set; }
        public C1IconTemplate BitmapTemplate { get; set; }
        public C1IconTemplate BitmapGrayTemplate { get; set; }

        /// <summary>
        /// With this default and _isEnabled starting false, a new instance shows the gray bitmap
        /// until IsEnabled is set to true.
        /// </summary>
        private IconTypes _iconType = IconTypes.Image;

        public IconTypes IconType
        {
            get => _iconType; set
            {
                // IconTemplate has no backing field, so this extra notice is the only way bindings
                // learn that the chosen template changed.
                if (SetField(ref _iconType, value))
                    OnPropertyChanged(nameof(IconTemplate));
            }
        }

        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled; set
            {
                if (SetField(ref _isEnabled, value))
                    OnPropertyChanged(nameof(IconTemplate));
            }
        }

        /// <summary>
        /// Computed on every read from the current IconType and IsEnabled, so replacing a template
        /// property takes effect only when something reads this property again.
        /// </summary>
        public C1IconTemplate IconTemplate
        {
            get
            {
                // Path icons ignore IsEnabled and are never grayed. For Image, enabled gives
                // BitmapTemplate and disabled gives BitmapGrayTemplate. Any other IconType value
                // also gives BitmapGrayTemplate.
                if (IconType == IconTypes.Path)
                    return PathTemplate;
                else
                {
                    //When MenuItem disabled => IconTemplate is gray
                    if (IconType == IconTypes.Image && IsEnabled)
                        return BitmapTemplate;
                    else
                        return BitmapGrayTemplate;
                }
            }
        }
    }
}
