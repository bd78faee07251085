#pragma warning disable 1591
#region Using directives

using System;

#endregion

namespace C1.Report
{
#if ASPNETCORE || WPF || NETCORE || MAUI || WINUI || DOC_INTERNAL
    /// <summary>
    /// Parser for the location information that is contained in the <see cref="F:C1.Report.RenderOutputFormat.Picture"/> object.
    /// </summary>
#endif
#region Base Class

    /// <summary>
    /// Parser for the location information that is contained in the <see cref="F:C1.Report.RenderOutputFormat.Picture"/> object.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class ResourceNameParser : IDisposable
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ResourceNameParser()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Stream object that can be used to retrieve resource data.
        /// </summary>
        public abstract System.IO.Stream Stream { get; }

        #region Methods

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Parses the specified location. The location can be a file name, a relative file path, or a URL.
        /// </summary>
        /// <returns>Returns a ResourceNameParser object if the file can be found or the URL is successfully parsed; returns null otherwise.</returns>
        public static ResourceNameParser Open(string location, string basePath)
        {
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }

            // If location is file name, parse it and find the file first.
            var fs = FileNameParser.Open(location, basePath);
            if (fs != null)
            {
                return fs;
            }

            // If location is url, parse it and find related file.
            var u = UrlParser.Open(location, basePath);
            if (u != null)
            {
                return u;
            }

            return null;
        }

        #endregion
    }
#endregion Base Class

#region File Parser
#if ASPNETCORE || WPF || NETCORE || MAUI || WINUI || DOC_INTERNAL
    /// <summary>
    /// Parser implementation for the location information that is contained in the file name. The path of local file can be relative paths, absolute paths or full URIs.
    /// </summary>
#endif
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class FileNameParser : ResourceNameParser
    {
        private const string SpecialFolder = "?(specialfolder.";
        private const string SpecialFolderBasePath = "BasePath";
        private const string SpecialFolderSystemDefault = "SystemDefault";

        private string _fileName;
        private string _fullFileName;
        private System.IO.Stream _stream;

        private FileNameParser()
        {
        }

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // release
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }

        #region IResource Members

        /// <summary>
        /// Stream object that can be used to retrieve resource data.
        /// </summary>
        public override System.IO.Stream Stream
        {
            get { return _stream; }
        }

        /// <summary>
        /// File name.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// File path.
        /// </summary>
        public string FullFileName
        {
            get { return _fullFileName; }
        }

        #endregion

        private static string GetSpecialFolderPath(string specialFolder, string basePath)
        {
            if (string.IsNullOrEmpty(specialFolder))
            {
                return string.Empty;
            }

            if (string.Compare(specialFolder, SpecialFolderBasePath, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return basePath;
            }

            if (string.Compare(specialFolder, SpecialFolderSystemDefault, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            Environment.SpecialFolder theEnum;
            if (Enum.TryParse(specialFolder, out theEnum))
            {
                return Environment.GetFolderPath(theEnum);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the string with special folder path in it.
        /// E.g for location "?(specialfolder.MyDocuments)/image.png" the method will return c:/user/username/Documents/image.png
        /// </summary>
        /// <param name="input">String with special folder tag.</param>
        /// <param name="basePath">Path to base path location.</param>
        public static string ReplaceSpecialFolderTags(string input, string basePath)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            string result = input;

            try
            {
                while (true)
                {
                    // E.g for location "?(specialfolder.MyDocuments)/image.png" the method will return c:/user/username/Documents/image.png

                    int iih = input.IndexOf(SpecialFolder, StringComparison.OrdinalIgnoreCase);
                    if (iih < 0)
                    {
                        break;
                    }

                    int end = input.IndexOf(')', iih + SpecialFolder.Length);

                    if (end < 0)
                    {
                        break;
                    }

                    int subStart = iih + SpecialFolder.Length;
                    int subLen = end - subStart;
                    string specialFolder = GetSpecialFolderPath(input.Substring(subStart, subLen), basePath);
                    string prefix = input.Substring(0, iih);
                    string suffix = input.Substring(end + 1);

                    if (!string.IsNullOrEmpty(suffix) && !string.IsNullOrEmpty(specialFolder))
                    {
                        // Add directory separator at the end if it is not presented
                        if (specialFolder[specialFolder.Length - 1] != System.IO.Path.DirectorySeparatorChar && specialFolder[specialFolder.Length - 1] != System.IO.Path.AltDirectorySeparatorChar)
                        {
                            specialFolder += System.IO.Path.DirectorySeparatorChar;
                        }

                        // If suffix begins with separator remove it to merge with specialFolder correctly.
                        if (suffix[0] == System.IO.Path.DirectorySeparatorChar || suffix[0] == System.IO.Path.AltDirectorySeparatorChar)
                        {
                            suffix = suffix.Substring(1);
                        }

                        input = prefix + specialFolder + suffix;
                    }
                    else
                    {
                        input = prefix + specialFolder;
                    }
                }

                return input;
            }
            catch
            {
                // Return original input
                return result;
            }
        }

        /// <summary>
        /// Parses the specified location as a file resource.
        /// </summary>
        /// <returns>Returns a ResourceNameParser object if the file can be found; returns null otherwise.</returns>
        public static FileNameParser Open(string location, string basePath, bool openStream = true)
        {
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }

            string fullName;
            if (location.IndexOf(SpecialFolder, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                fullName = ReplaceSpecialFolderTags(location, basePath);
            }
            else
            {
                // Check if the location has invalid path characters.
                if (location.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
                {
                    return null;
                }

                if (System.IO.Path.IsPathRooted(location))
                {
                    fullName = location;
                }
                else if (!string.IsNullOrEmpty(basePath))
                {
                    fullName = System.IO.Path.Combine(basePath, location);
                }
                else if (!string.IsNullOrEmpty(FlexReport.DefaultBasePath))
                {
                    fullName = System.IO.Path.Combine(FlexReport.DefaultBasePath, location);
                }
                else
                {
                    fullName = System.IO.Path.Combine(Environment.CurrentDirectory, location);
                }
            }

            // Check if the file exists.
            if (!System.IO.File.Exists(fullName))
            {
                return null;
            }

            // Create FileName object and return.
            try
            {
                var stream = openStream ? System.IO.File.Open(fullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read) : null;
                return new FileNameParser()
                {
                    _fileName = location,
                    _fullFileName = fullName,
                    _stream = stream
                };
            }
            catch
            {
                return null;
            }
        }
    }
#endregion File Parser

#region Url Parser

#if ASPNETCORE || WPF || NETCORE || MAUI || WINUI || DOC_INTERNAL
    /// <summary>
    /// Parser implementation for the location information that is contained in the URL.
    /// </summary>
#endif
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class UrlParser : ResourceNameParser
    {
        private string _location;
        private Uri _uri;
        private System.Net.WebResponse _webResponse;
        private System.IO.Stream _stream;

        private UrlParser()
        {
        }

        /// <summary>
        /// Releases all resources used.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // release
            if (_webResponse != null)
            {
                _webResponse.Dispose();
                _webResponse = null;
            }
            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }

        #region IResource Members

        /// <summary>
        /// Stream object that can be used to retrieve resource data.
        /// </summary>
        public override System.IO.Stream Stream
        {
            get { return _stream; }
        }

        /// <summary>
        /// The text location of the resource.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }

        /// <summary>
        /// Full URL to the resource with all URL-encoded special character.
        /// </summary>
        public Uri Uri
        {
            get { return _uri; }
        }

        #endregion

        /// <summary>
        /// Parses the specified location as a URL.
        /// </summary>
        /// <returns>Returns a ResourceNameParser object if the file can be found or the URL is successfully parsed; returns null otherwise.</returns>
        public static UrlParser Open(string location, string basePath)
        {
            Uri fileUri;
            if (!Uri.TryCreate(location, UriKind.RelativeOrAbsolute, out fileUri))
            {
                return null;
            }

            try
            {
                if (!fileUri.IsAbsoluteUri)
                {
                    // Compose base Uri.
                    Uri baseUri;
                    bool sucessfull;
                    if (!string.IsNullOrEmpty(basePath))
                    {
                        sucessfull = Uri.TryCreate(basePath, UriKind.Absolute, out baseUri);
                    }
                    else if (!string.IsNullOrEmpty(FlexReport.DefaultBasePath))
                    {
                        sucessfull = Uri.TryCreate(FlexReport.DefaultBasePath, UriKind.Absolute, out baseUri);
                    }
                    else
                    {
                        sucessfull = Uri.TryCreate(Environment.CurrentDirectory, UriKind.Absolute, out baseUri);
                    }

                    // Merge base and relative Uri.
                    Uri newUri;
                    if (sucessfull && Uri.TryCreate(baseUri, fileUri, out newUri))
                    {
                        if (baseUri.IsFile)
                        {
                            // Check if the string after merge with root is acceptable
                            if (string.IsNullOrEmpty(location) || location.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
                            {
                                return null;
                            }
                        }
                        fileUri = newUri;
                    }
                }

                using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
                {
                    var response = httpClient.GetAsync(fileUri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        var stream = response.Content.ReadAsStreamAsync().Result;
                        return new UrlParser()
                        {
                            _location = location,
                            _uri = fileUri,
                            _stream = stream
                        };
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }
    }
#endregion Url Parser
}
#pragma warning restore 1591
