/*
 * Builds the list of installed products from folders under the per-user local data root and the
 * machine-wide data root, merging folder names case-insensitively. Each product is filled in turn
 * from its code XML, from its usage file into Activations, and from its license files, each
 * checked against the cached host info. A product that throws while loading is dropped after its
 * message is printed. SaveProduct writes the code XML and the usage file back, adding activation
 * entries first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal static class ProductCatalog
{
    /// <summary>
    /// LoadProducts replaces this list rather than clearing it, so references taken earlier keep
    /// the old list.
    /// </summary>
    public static List<Product> Products { get; private set; } = new List<Product>();

    /// <summary>
    /// The second root is skipped when it is the same path as the first. Products are sorted by
    /// their uppercased folder Name, ordinally.
    /// </summary>
    public static void LoadProducts()
    {
        ProductCatalog.Products = new List<Product>();
        HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        string path = Path.Combine(ProductStorage.LocalAppData_Folder, ProductStorage.Product_Folder);
        if (Directory.Exists(path))
        {
            foreach (string path2 in Directory.GetDirectories(path))
            {
                hashSet.Add(Path.GetFileName(path2));
            }
        }
        string path3 = Path.Combine(ProductStorage.ProgramData_Folder, ProductStorage.Product_Folder);
        if (path3 != path && Directory.Exists(path3))
        {
            foreach (string path4 in Directory.GetDirectories(path3))
            {
                hashSet.Add(Path.GetFileName(path4));
            }
        }
        HostInfo context = ProductCatalog.GetHostInfo();
        foreach (string filename in hashSet)
        {
            Product product = ProductCatalog.LoadProduct(filename, context);
            if (product != null)
            {
                ProductCatalog.Products.Add(product);
            }
        }
        ProductCatalog.Products.Sort((Product l1, Product l2) => string.CompareOrdinal(l1.Name, l2.Name));
    }

    public static Product FindProduct(string path)
    {
        string fileName = Path.GetFileName(path);
        HostInfo context = ProductCatalog.GetHostInfo();
        return ProductCatalog.LoadProduct(fileName, context);
    }

    /// <summary>
    /// Built once on first use and cached, so later changes to machine or user names are not seen.
    /// A machine file that is missing or not an N-form GUID leaves the GUID as Guid.Empty.
    /// </summary>
    public static HostInfo GetHostInfo()
    {
        if (ProductCatalog.s_hostInfo != null)
        {
            return ProductCatalog.s_hostInfo;
        }
        Guid machineGuid;
        Guid.TryParseExact(ProductStorage.ReadLicenseFile(ProductStorage.MachineName, ProductStorage.MachineNameKey), "N", out machineGuid);
        ProductCatalog.s_hostInfo = new HostInfo(Environment.MachineName, machineGuid, Environment.UserName, Environment.UserDomainName, Environment.OSVersion.ToString(), string.Empty);
        return ProductCatalog.s_hostInfo;
    }

    /// <summary>
    /// Any exception escaping the three steps discards the product: its message goes to the console
    /// and null is returned.
    /// </summary>
    private static Product LoadProduct(string fileName, HostInfo context)
    {
        try
        {
            Product product = new Product(fileName);
            ProductCatalog.ParseLicenseFile(product);
            ProductCatalog.ParseLicenseUsage(product);
            ProductCatalog.ParseLicenses(product, context);
            return product;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
        return null;
    }

    /// <summary>
    /// The root must be a Product element whose Code matches the folder name ignoring case;
    /// otherwise Info stays empty. Errors are swallowed, and since Guid.Parse runs after Code and
    /// Name are set, those two can already be filled when it fails.
    /// </summary>
    private static void ParseLicenseFile(Product product)
    {
        string text = ProductStorage.ReadLicenseFile(product.FullPath, ProductStorage.FileName_Code);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        try
        {
            XElement xelement = XDocument.Parse(text).Element("Product");
            if (xelement == null)
            {
                return;
            }
            string text2 = (xelement.Attribute("Code")?.Value ?? string.Empty).Trim();
            string text3 = (xelement.Attribute("Name")?.Value ?? string.Empty).Trim();
            string text4 = (xelement.Attribute("Guid")?.Value ?? string.Empty).Trim();
            if (string.Compare(text2, product.Name, StringComparison.OrdinalIgnoreCase) == 0)
            {
                product.Info.Code = text2;
                product.Info.Name = text3;
                product.Info.Guid = Guid.Parse(text4);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// A missing or empty usage file leaves Activations empty.
    /// </summary>
    private static void ParseLicenseUsage(Product product)
    {
        string source = ProductStorage.ReadLicenseFile(product.FullPath, ProductStorage.FileName_Usage);
        if (string.IsNullOrEmpty(source))
        {
            return;
        }
        product.Activations.Text = source;
    }

    /// <summary>
    /// License file names are gathered from both roots without their extension, using the default
    /// case-sensitive set. Each name gets an entry, but license data and text are kept only if
    /// loading succeeds and IsComponentValid passes. A file that throws gets no entry, and the
    /// entries end up sorted by FileEntry.CompareLocation.
    /// </summary>
    private static void ParseLicenses(Product product, HostInfo context)
    {
        HashSet<string> hashSet = new HashSet<string>();
        string path = Path.Combine(ProductStorage.LocalAppData_Folder, product.FullPath);
        if (Directory.Exists(path))
        {
            string[] files = Directory.GetFiles(path, "*" + ProductStorage.LicenseExtension);
            if (files != null && files.Length != 0)
            {
                foreach (string path2 in files)
                {
                    string text = Path.GetFileNameWithoutExtension(path2);
                    hashSet.Add(text);
                }
            }
        }
        string path3 = Path.Combine(ProductStorage.ProgramData_Folder, product.FullPath);
        if (path3 != path && Directory.Exists(path3))
        {
            string[] files2 = Directory.GetFiles(path3, "*" + ProductStorage.LicenseExtension);
            if (files2 != null && files2.Length != 0)
            {
                foreach (string path5 in files2)
                {
                    string text2 = Path.GetFileNameWithoutExtension(path5);
                    hashSet.Add(text2);
                }
            }
        }
        foreach (string code in hashSet)
        {
            try
            {
                string path4 = ProductStorage.ReadLicenseFile(product.FullPath, code + ProductStorage.LicenseExtension);
                LicenseData licenseData = LicenseLoader.Load(path4, context.MachineName, context.DomainName, product.Name);
                if (licenseData == null)
                {
                    product.Files.Add(new LicensedFileEntry(product, code, null, null));
                }
                else if (!ProductCatalog.IsComponentValid(code, context, licenseData))
                {
                    product.Files.Add(new LicensedFileEntry(product, code, null, null));
                }
                else
                {
                    product.Files.Add(new LicensedFileEntry(product, code, licenseData, path4));
                }
            }
            catch
            {
            }
        }
        product.Files.Sort(new Comparison<FileEntry>(FileEntry.CompareLocation));
    }

    /// <summary>
    /// The SKU, or the product name when there is no SKU, goes through Native.ToValue and has '*'
    /// replaced by '0'. It is then compared with the license file's name, ignoring case.
    /// </summary>
    private static bool IsComponentValid(string code, HostInfo context, LicenseData licenseData)
    {
        string text = FileEntry.GetSKU(licenseData);
        if (string.IsNullOrEmpty(text))
        {
            text = licenseData.ProductName;
        }
        Native.ToValue(ref text, false, true, "");
        text = text.Replace('*', '0');
        if (string.Compare(code, text, StringComparison.OrdinalIgnoreCase) != 0)
        {
            return false;
        }
        if (!ProductCatalog.IsMachineValid(context, licenseData))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Accepts an exact, case-sensitive machine name with a matching domain, ignoring case. For the
    /// wildcard machine name, a wildcard domain passes only for unlimited licenses, while "*"
    /// followed by this host's machine ID passes.
    /// </summary>
    private static bool IsMachineValid(HostInfo context, LicenseData licenseData)
    {
        if (licenseData.ComputerName == context.MachineName && string.Compare(licenseData.Domain, context.DomainName, StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }
        if (licenseData.ComputerName == LicenseLoader.Wildcard.MachineName)
        {
            if (string.Compare(licenseData.Domain, LicenseLoader.Wildcard.DomainName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return licenseData.Track.IsUnlimited;
            }
            if (string.Compare(licenseData.Domain, "*" + MachineID.GetID(context), StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The usage file is reloaded before entries are added, so entries already on disk survive and
    /// existing keys keep their stored time. The code file holds one Product element with Name,
    /// Code and the Guid in N form.
    /// </summary>
    public static void SaveProduct(Product product, LicenseData newLicenseData)
    {
        ProductStorage.WriteLicenseFile(product.FullPath, ProductStorage.FileName_Code, string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><Product Name=\"{1}\" Code=\"{0}\" Guid=\"{2:N}\" />", product.Info.Code, product.Info.Name, product.Info.Guid));
        if (ProductStorage.ReadLicenseFile_Exists(product.FullPath, ProductStorage.FileName_Usage))
        {
            product.Activations.Text = ProductStorage.ReadLicenseFile(product.FullPath, ProductStorage.FileName_Usage);
        }
        product.Activations.EnsureDefault();
        if (newLicenseData != null)
        {
            product.Activations.EnsureEntry(newLicenseData.TokenGuid);
        }
        ProductStorage.WriteLicenseFile(product.FullPath, ProductStorage.FileName_Usage, product.Activations.Text ?? "");
    }

    /// <summary>
    /// Cache for GetHostInfo; nothing resets it.
    /// </summary>
    private static HostInfo s_hostInfo;
}
