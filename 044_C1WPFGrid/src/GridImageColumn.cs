using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a column showing images.
    /// </summary>
    public class GridImageColumn : GridColumn
    {
        /// <summary>
        /// Images already loaded, keyed by URI and shared by all cells of this column. Later binds
        /// of a loaded URI reuse the image without loading it again.
        /// </summary>
        private Dictionary<Uri, ImageSource> _cache = new Dictionary<Uri, ImageSource>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GridImageColumn"/> class.
        /// </summary>
        public GridImageColumn()
        {
            // The column starts read-only, and AllowEditing refuses editing for every row.
            IsReadOnly = true;
        }

        /// <summary>
        /// Gets or sets the image source for cell with no value.
        /// </summary>
        public ImageSource Placeholder { get; set; }

        /// <summary>
        /// Gets the cell value to display in design-time mode.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected override object GetDesignTimeValue(GridRow row)
        {
            // Design-time cells show an image bundled with the grid assembly.
            return new Uri("pack://application:,,,/C1.WPF.Grid;component/Resources/default.png");
        }

        /// <summary>
        /// Gets the type of the cell template to use.
        /// </summary>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override object GetCellContentType(GridCellType cellType, GridRow row)
        {
            return cellType switch
            {
                GridCellType.Cell => typeof(System.Windows.Controls.Image),
                _ => base.GetCellContentType(cellType, row),
            };
        }

        /// <summary>
        /// Creates the content of a cell display element based on the specified cell type.
        /// </summary>
        /// <param name="cellType">The cell type.</param>
        /// <param name="cellContentType">Type of the cell content.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override FrameworkElement CreateCellContent(GridCellType cellType, object cellContentType, GridRow row)
        {
            return cellType switch
            {
                GridCellType.Cell => new System.Windows.Controls.Image(),
                _ => base.CreateCellContent(cellType, cellContentType, row),
            };
        }

        /// <summary>
        /// Binds the content of the cell display element.
        /// </summary>
        /// <param name="cellContent">Content of the cell.</param>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="row">The row.</param>
        protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridRow row)
        {
            if (cellType == GridCellType.Cell)
            {
                if (cellContent is System.Windows.Controls.Image imgView)
                {
                    var val = GetCellValue(cellType, row);
                    // A string is used only when it is non-blank and a well-formed URI. Any other
                    // value, including null, shows Placeholder.
                    if (val is string v && !string.IsNullOrWhiteSpace(v) && Uri.IsWellFormedUriString(v, UriKind.RelativeOrAbsolute))
                    {
                        LoadImageInBackground(imgView, new Uri(v, UriKind.RelativeOrAbsolute));
                        return;
                    }
                    else if (val is Uri uri)
                    {
                        LoadImageInBackground(imgView, uri);
                        return;
                    }
                    LoadImageInBackground(imgView, null);
                }
            }
            else
            {
                base.BindCellContent(cellContent, cellType, row);
            }
        }

        /// <summary>
        /// Determines whether editing is allowable for the specified row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override bool AllowEditing(GridRow row)
        {
            return false;
        }

        /// <summary>
        /// Creates the cell editor.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override FrameworkElement CreateCellEditor(GridRow row)
        {
            return base.CreateCellEditor(row);
        }

        /// <summary>
        /// This is async void and runs unawaited from binding. The view may be reused for another
        /// row before the load completes.
        /// </summary>
        private async void LoadImageInBackground(System.Windows.Controls.Image imageView, Uri url)
        {
            if (url == null || string.IsNullOrWhiteSpace(url.OriginalString))
            {
               imageView.Tag = null;
               imageView.Source = Placeholder;
                return;
            }

            // Tags the view with the URI it should show. A load that finishes after the view has
            // moved on to another URI is then discarded below.
            imageView.Tag = url.GetHashCode();
            ImageSource imageSource;
            if (!_cache.TryGetValue(url, out imageSource))
            {
                // Placeholder shows while the image loads.
                imageView.Source = Placeholder;

                try
                {
                    var tcs = new TaskCompletionSource<ImageSource>();
                    var bmi = new BitmapImage(url);
                    bmi.DownloadCompleted += (s, e) => { tcs.TrySetResult(bmi); };
                    bmi.DownloadFailed += (s, e) => { tcs.TrySetException(e.ErrorException); };
                    // An image that is not downloading raises neither download event, so the task
                    // is completed here.
                    if (!bmi.IsDownloading)
                    {
                        tcs.SetResult(bmi);
                    }

                    // Awaiting resumes on the UI thread, so the view and the cache are touched
                    // only from there.
                    imageSource = await tcs.Task;

                    // Only successful loads are cached. A failed load is tried again on the next
                    // bind.
                    _cache[url] = imageSource;
                }
                catch
                {
                }
            }

            // handling sync issue: make sure that the same view has this url
            if (!Equals(imageView.Tag, url.GetHashCode()))
            {
                return;
            }

            // After a failed load the placeholder stays in place.
            if (imageSource != null)
            {
                imageView.Source = imageSource;
            }
        }
    }
}
