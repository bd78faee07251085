/*
 * Finds the LicenseInfo entries behind an SA3License, by one of two paths. The design-time path
 * reads a catalog from LicenseStore for each upper-cased product key. The runtime path gathers a
 * key saved in the LicenseManager context plus license lines embedded as .sa3licx resources in
 * loaded assemblies. Both caches live for the whole process, and both paths filter by product
 * GUID, state, feature and MatchesLicense. SaveLicenseKey writes the four-part key that
 * TryGetLicense later parses. IsDesignModeEnabled lets an environment variable or a registered
 * host name move callers onto the design-time path.
 */
using SA3;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

internal static class LicenseResolver
{
    /// <summary>
    /// Registers host names that make IsDesignModeEnabled return true. _runtimeLicenseCache is
    /// ready here because static field initialisers run before the static constructor body.
    /// </summary>
    static LicenseResolver()
    {
        RegisterTestHost(@"UserControlTestContainer");
        RegisterTestHost(@"WpfSurface");
        RegisterTestHost(@"DesignToolsServer");
        RegisterTestHost(@"testhost");
    }

    // Internal Methods
    ////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// 设计时许可证缓存
    /// </summary>
    private static Dictionary<string, LicenseCatalog> _fileLicensesCache = new Dictionary<string, LicenseCatalog>();

    private static string GetQualifiedName(string feature, string productKey, Version version)
    {
        if (string.IsNullOrEmpty(feature))
        {
            return string.Format(@"SA3.{0}, {1}", productKey.ToUpperInvariant(), version);
        }

        return string.Format(@"SA3.{0}.{1}, {2}", productKey.ToUpperInvariant(), feature.ToUpperInvariant(), version);
    }

    /// <summary>
    /// 获取设计时的许可
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="product"></param>
    /// <returns></returns>
    private static IEnumerable<LicenseInfo> InternalGetDesignTimeLicenses(string feature, LicenseProduct product)
    {
        var key = product.ProductKey.ToUpperInvariant();
        LicenseCatalog licenseDefinition;
        // Double-checked lookup. The unlocked read is the fast path, and the second read inside
        // the lock stops two threads from both loading and both adding, which Dictionary.Add would
        // reject.
        if (!_fileLicensesCache.TryGetValue(key, out licenseDefinition))
        {
            lock (_fileLicensesCache)
            {
                if (!_fileLicensesCache.TryGetValue(key, out licenseDefinition))
                {
                    licenseDefinition = LoadCatalog(key);
                    _fileLicensesCache.Add(key, licenseDefinition);
                }
            }
        }

        // Logging failures are swallowed so they cannot block license lookup.
        try
        {
            if (LicenseLogger.IsLoggingEnabled())
            {
                LicenseLogger.WriteRuntimeLog(feature, product, licenseDefinition);
            }
        }
        catch
        {

        }

        // 获取许可证
        if (licenseDefinition != null)
        {
            // The filter is deferred and runs again on every enumeration; AddComponentLicenses
            // enumerates the result three times, for Any, AddRange and First.
            return licenseDefinition.Licenses.Where((x) =>
            {
                // A license qualifies when its product GUID matches, its state is not Invalid, the
                // feature is empty or listed in its features, and the product accepts its version.
                if (x.ProductGuid == product.ProductGuid && x.State != ActivationState.Invalid)
                {
                    if (string.IsNullOrEmpty(feature) || x.Features.Contains(feature))
                    {
                        return product.MatchesLicense(x);
                    }
                }
                return false;
            });
        }

        return Enumerable.Empty<LicenseInfo>();
    }

    private static LicenseCatalog LoadCatalog(string key)
    {
        var catalog = LicenseStore.ReadLicenses(key);
        // Outside the license compiler, entries whose Notice is build-only, in any letter case,
        // are removed before the catalog is cached, so the cache holds the filtered list.
        if (catalog != null && !IsLicenseCompiler())
        {
            // 编译期授权仅供许可证编译器使用
            catalog.Licenses.RemoveAll((x) => string.Compare(x.Notice, @"build-only", StringComparison.OrdinalIgnoreCase) == 0);
        }

        return catalog;
    }

    /// <summary>
    /// True only when the entry assembly's full name starts with lc and ends with the given public
    /// key token, both compared ignoring case.
    /// </summary>
    private static bool IsLicenseCompiler()
    {
        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            var fullName = entryAssembly.FullName;
            if (fullName != null &&
                fullName.StartsWith(@"lc", StringComparison.OrdinalIgnoreCase) &&
                fullName.EndsWith(@"PublicKeyToken=b03f5f7f11d50a3a", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Starts from an empty design-time license; AddComponentLicenses then picks the best matching
    /// entry, if there is one.
    /// </summary>
    internal static SA3License CreateDesignTimeLicense(string feature, LicenseProduct product)
    {
        var license = new SA3License(false, feature, product);
        license.AddComponentLicenses(InternalGetDesignTimeLicenses(feature, product), product);
        return license;
    }

    /// <summary>
    /// The first product is only the default. AddComponentLicenses switches to a later product when
    /// that product's best license compares lower. An empty array throws from First.
    /// </summary>
    internal static SA3License CreateDesignTimeLicenseForProducts(string feature, params LicenseProduct[] products)
    {
        var license = new SA3License(false, feature, products.First());
        foreach (var product in products)
        {
            license.AddComponentLicenses(InternalGetDesignTimeLicenses(feature, product), product);
        }
        return license;
    }

    /// <summary>
    /// 获取运行时的适于本程序集的许可
    /// license for current assembly
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="product"></param>
    /// <returns></returns>
    private static IEnumerable<LicenseInfo> InternalGetRuntimeLicenses(string feature, LicenseProduct product)
    {
        // cache for performance
        var cacheKey = new LicenseTypeDelegator(feature, product.ProductKey, product.ProductVersion);
        // The key string combines the upper-cased product key, feature and version, so each
        // distinct feature gets its own cache entry.
        var key = cacheKey.AssemblyQualifiedName;
        List<LicenseInfo> licensesDefinition;
        // Uses the same double-checked pattern as the design-time cache. The core method never
        // returns null, so an empty list is cached when nothing is found.
        if (!_runtimeLicensesDefinitionCache.TryGetValue(key, out licensesDefinition))
        {
            lock (_runtimeLicensesDefinitionCache)
            {
                if (!_runtimeLicensesDefinitionCache.TryGetValue(key, out licensesDefinition))
                {
                    licensesDefinition = InternalGetRuntimeLicensesCore(cacheKey);
                    _runtimeLicensesDefinitionCache.Add(key, licensesDefinition);
                }
            }
        }

        // 获取许可证
        if (licensesDefinition != null)
        {
            // Applies the design-time filter again, lazily, over the cached list.
            return licensesDefinition.Where((x) =>
            {
                if (x.ProductGuid == product.ProductGuid && x.State != ActivationState.Invalid)
                {
                    if (string.IsNullOrEmpty(feature) || x.Features.Contains(feature))
                    {
                        return product.MatchesLicense(x);
                    }
                }
                return false;
            });
        }

        return Enumerable.Empty<LicenseInfo>();
    }

    internal static SA3License CreateRunTimeLicense(string feature, LicenseProduct product)
    {
        var license = new SA3License(true, feature, product);
        license.AddComponentLicenses(InternalGetRuntimeLicenses(feature, product), product);
        return license;
    }

    internal static SA3License CreateRunTimeLicenseForProducts(string feature, params LicenseProduct[] products)
    {
        // As in the design-time variant, the first product is kept only when no product yields
        // licenses.
        var license = new SA3License(true, feature, products.First());
        foreach (var product in products)
        {
            license.AddComponentLicenses(InternalGetRuntimeLicenses(feature, product), product);
        }
        return license;
    }

    /// <summary>
    /// Collects licenses from the saved context first and then from embedded resources. It sorts
    /// them with LicenseInfo.Compare so the preferred entry comes first, then logs the result.
    /// </summary>
    private static List<LicenseInfo> InternalGetRuntimeLicensesCore(LicenseTypeDelegator key)
    {
        List<LicenseInfo> licensesDefinition = new List<LicenseInfo>();
        try
        {
            
            // Any exception while reading the saved context is swallowed, so the runtime lookup
            // then relies on embedded resources alone.
            var licenseContext = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = null;
            LoadFromContext(licensesDefinition, LicenseManager.CurrentContext, key);
            LicenseManager.CurrentContext = licenseContext;
        }
        catch
        {

        }
        LoadFromAttributes(licensesDefinition, key);
        // The order matters because AddComponentLicenses looks only at the first entry of each
        // filtered sequence.
        licensesDefinition.Sort(LicenseInfo.Compare);
        try
        {
            if (LicenseLogger.IsLoggingEnabled())
            {
                LicenseLogger.WriteDesignLog(key.ProductKey, key.Feature, licensesDefinition);
            }
        }
        catch
        {

        }
        return licensesDefinition;
    }

    /// <summary>
    /// Does nothing without a license string. The saved key has four semicolon-joined parts: UTC
    /// Unix milliseconds, the identity GUID in N format, then the encoded history data and the
    /// encoded license string. TryGetLicense expects exactly this layout.
    /// </summary>
    internal static void SaveLicenseKey(
        LicenseContext context, string feature, LicenseProduct product, ActivatedLicense license)
    {
        if (license == null || license.LicenseString == null)
        {
            return;
        }

        var cv = LicenseStore.GetIdentity();
        var parts = new List<string>()
        {
            // 系统时间
            DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(System.Globalization.CultureInfo.InvariantCulture),
            // 机器代码hex
            cv.Key.ToString("N"),
            // 授权信息
            LicenseHelper2.EncodeString(cv.HistoryData),
            LicenseHelper2.EncodeString(license.LicenseString),
        };
        var saveKey = string.Join(@";", parts);
        // Stored under the same feature, product key and version key that
        // InternalGetRuntimeLicenses reads with later.
        context.SetSavedLicenseKey(new LicenseTypeDelegator(feature, product.ProductKey, product.ProductVersion), saveKey);
    }

    /// <summary>
    /// Tries the key saved with no assembly first and stops if it loads. Otherwise it scans the
    /// loaded assemblies, handles only the first one that has a saved key, and returns whether or
    /// not that key loads.
    /// </summary>
    private static void LoadFromContext(List<LicenseInfo> licensesDefinition, LicenseContext licenseContext, LicenseTypeDelegator key)
    {
        // 获取已保存的许可证
        var licenseKey = licenseContext.GetSavedLicenseKey(key, null);

        BuildLicenseInfo license = TryGetLicense(licenseKey, key, false);
        if (license != null)
        {
            licensesDefinition.Add(license);
            return;
        }

        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly == null)
        {
            return;
        }

        var assemblies = AppDomain.CurrentDomain.GetAssemblies();
        foreach (var assembly in assemblies)
        {
            licenseKey = licenseContext.GetSavedLicenseKey(key, assembly);

            if (string.IsNullOrEmpty(licenseKey))
            {
                continue;
            }

            // An assembly whose public key token differs from the entry assembly's, or that has no
            // token, counts as referenced and needs a license that allows referenced use.
            var isReferenced = false;
            if (!IsSameAssemblyByPublicKeyToken(assembly, entryAssembly))
            {
                isReferenced = true;
            }

            license = TryGetLicense(licenseKey, key, isReferenced);
            if (license != null)
            {
                licensesDefinition.Add(license);
            }

            return;
        }
    }

    /// <summary>
    /// Returns null for an empty key or for a key without exactly four parts. Malformed numbers or
    /// GUIDs throw, and the caller's catch absorbs that. Here LicenseLoader.Load also receives the
    /// product key.
    /// </summary>
    static BuildLicenseInfo TryGetLicense(string licenseKey, LicenseTypeDelegator key, bool isReferenced)
    {
        if (string.IsNullOrEmpty(licenseKey))
        {
            return null;
        }

        var parts = licenseKey.Split(';');
        if (parts.Length != 4)
        {
            return null;
        }

        // The first part is Unix milliseconds, matching what SaveLicenseKey writes.
        var time = DateTimeOffset.FromUnixTimeMilliseconds(
            long.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture));
        var cvCode = Guid.Parse(parts[1]);
        var cvData = LicenseHelper2.DecodeString(parts[2]);
        var licenseData = LicenseHelper2.DecodeString(parts[3]);

        var systemLicense = LicenseLoader.Load(licenseData, cvCode, cvData, key.ProductKey);
        if (systemLicense == null)
        {
            return null;
        }

        var result = new BuildLicenseInfo(systemLicense, licenseData, time, cvData);

        if (isReferenced)
        {
            if (result.AllowReferenced)
            {
                return result;
            }
            else
            {
                return null;
            }
        }
        else
        {
            return result;
        }
    }

    /// <summary>
    /// Returns false when the left assembly has no token, so two unsigned assemblies never count as
    /// the same.
    /// </summary>
    private static bool IsSameAssemblyByPublicKeyToken(Assembly left, Assembly right)
    {
        var leftToken = GetPublicKeyToken(left);
        if (!string.IsNullOrEmpty(leftToken))
        {
            var rightToken = GetPublicKeyToken(right);
            if (string.Compare(leftToken, rightToken, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the token as upper-case hex without dashes. It returns an empty string when the
    /// assembly is unsigned or its name cannot be read.
    /// </summary>
    private static string GetPublicKeyToken(Assembly assembly)
    {
        try
        {
            var token = assembly.GetName().GetPublicKeyToken();
            if (token != null && token.Length > 0)
            {
                return BitConverter.ToString(token).Replace("-", string.Empty);
            }
        }
        catch
        {
        }

        return string.Empty;
    }

    /// <summary>
    /// The entry assembly is read first and then every other loaded assembly, so the entry
    /// assembly's licenses come first before sorting.
    /// </summary>
    private static void LoadFromAttributes(List<LicenseInfo> licensesDefinition, LicenseTypeDelegator key)
    {
        var entryAssembly = Assembly.GetEntryAssembly();
        if (entryAssembly != null)
        {
            LoadFromAssembly(licensesDefinition, key, entryAssembly, entryAssembly);
        }

        var assemblies = AppDomain.CurrentDomain.GetAssemblies();
        foreach (var assembly in assemblies)
        {
            if (assembly == entryAssembly)
            {
                continue;
            }

            LoadFromAssembly(licensesDefinition, key, assembly, entryAssembly);
        }
    }

    /// <summary>
    /// Dynamic assemblies are skipped. Each .sa3licx resource is read on its own, and a failure in
    /// one is ignored.
    /// </summary>
    private static void LoadFromAssembly(List<LicenseInfo> licensesDefinition, LicenseTypeDelegator key, Assembly currentAssembly, Assembly entryAssembly)
    {
        if (currentAssembly.IsDynamic)
        {
            return;
        }

        foreach (var resourceName in currentAssembly.GetManifestResourceNames())
        {
            if (resourceName.EndsWith(@".sa3licx", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    var stream = currentAssembly.GetManifestResourceStream(resourceName);
                    if (stream != null)
                    {
                        Read(licensesDefinition, key, currentAssembly, entryAssembly, stream);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }
    }

    private static void Read(List<LicenseInfo> licensesDefinition, LicenseTypeDelegator key, Assembly currentAssembly, Assembly entryAssembly, System.IO.Stream manifestResourceStream)
    {
        using (var reader = new System.IO.StreamReader(manifestResourceStream))
        {
            // 一行一个许可证
            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                // Lines are prefiltered by a case-insensitive prefix match on the product key, so
                // a line for a longer key that begins with the same letters also passes here.
                if (!line.StartsWith(key.ProductKey, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var license = ReadLine(key, line, currentAssembly, entryAssembly);
                if (license != null)
                {
                    licensesDefinition.Add(license);
                }
            }
        }
    }

    /// <summary>
    /// Needs at least six semicolon-separated fields: key, encoded fwv, identity GUID, encoded
    /// identity data, Unix seconds and encoded license data. Extra fields are ignored, and any
    /// parse error yields null.
    /// </summary>
    private static BuildLicenseInfo ReadLine(
        LicenseTypeDelegator key, string line, Assembly currentAssembly, Assembly entryAssembly)
    {
        var split = line.Split(';');
        if (split.Length < 6)
        {
            return null;
        }

        try
        {
            var fwv = LicenseHelper2.DecodeString(split[1]);
            var cvCode = Guid.Parse(split[2]);
            var cvData = LicenseHelper2.DecodeString(split[3]);
            var time = DateTimeOffset.FromUnixTimeSeconds(
                long.Parse(split[4], System.Globalization.CultureInfo.InvariantCulture));
            var licenseData = LicenseHelper2.DecodeString(split[5]);
            // Unlike saved keys, no product key is passed to LicenseLoader.Load; the product key
            // was checked only by the prefix test in Read.
            var systemLicense = LicenseLoader.Load(licenseData, cvCode, cvData, null);
            if (systemLicense == null)
            {
                return null;
            }

            var license = new BuildLicenseInfo(systemLicense, licenseData, time, cvData);

            // Accepted in three cases. Either fwv names this assembly directly or behind the entry
            // assembly's name or token prefix; or it names this assembly alone and this assembly
            // shares the entry assembly's token; or the license allows referenced use.
            if (CanLicenseBeUsedByAssembly(currentAssembly, entryAssembly, fwv))
            {
                return license;
            }

            if (entryAssembly != null && CanLicenseBeUsedByAssembly(currentAssembly, null, fwv) && IsSameAssemblyByPublicKeyToken(currentAssembly, entryAssembly))
            {
                return license;
            }

            if (license.AllowReferenced)
            {
                return license;
            }

            return null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Example: the entry assembly is an unsigned MyApp and the target is MyLib.dll. fwv
    /// MyApp.MyLib loses its MyApp. prefix and leaves MyLib, which matches the module name once the
    /// extension is removed. With a null source the whole fwv must match.
    /// </summary>
    private static bool CanLicenseBeUsedByAssembly(Assembly targetAssembly, Assembly sourceAssembly, string fwv)
    {
        if (targetAssembly == sourceAssembly)
        {
            return CanLicenseBeUsedEqually(targetAssembly, true, fwv);
        }

        if (sourceAssembly != null)
        {
            var hasFwv = false;

            // The token prefix is tried before the name prefix, and at most one of them is
            // stripped.
            var token = GetPublicKeyToken(sourceAssembly);
            if (!string.IsNullOrEmpty(token))
            {
                hasFwv = RemoveFwv(ref fwv, token);
            }

            if (!hasFwv)
            {
                var name = sourceAssembly.GetName().Name;
                if (!string.IsNullOrEmpty(name))
                {
                    hasFwv = RemoveFwv(ref fwv, name);
                }
            }

            if (!hasFwv)
            {
                return false;
            }
        }

        // The remainder may also name the target by its public key token, compared ignoring case.
        var publicKeyToken = GetPublicKeyToken(targetAssembly);
        if (!string.IsNullOrEmpty(publicKeyToken) && fwv.Equals(publicKeyToken, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return CanLicenseBeUsedEqually(targetAssembly, false, fwv);
    }

    /// <summary>
    /// Matches fwv, with any .exe or .dll removed, against the loaded module names. For an entry
    /// assembly with no Location, the file name of the first command-line argument is tried first.
    /// </summary>
    private static bool CanLicenseBeUsedEqually(Assembly currentAssembly, bool isEntry, string fwv)
    {
        fwv = RemoveExtension(fwv);

        if (string.IsNullOrEmpty(currentAssembly.Location) && isEntry)
        {
            if (currentAssembly == Assembly.GetEntryAssembly())
            {
                var fileInfo = new System.IO.FileInfo(Environment.GetCommandLineArgs()[0]);
                if (string.Compare(RemoveExtension(fileInfo.Name), fwv, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
        }

        var modules = currentAssembly.GetLoadedModules();
        foreach (var module in modules)
        {
            var name = RemoveExtension(module.Name);
            // Modules whose names are in angle brackets fall back to their ScopeName.
            if (name.StartsWith(@"<") && name.EndsWith(@">"))
            {
                name = RemoveExtension(module.ScopeName);
            }

            if (string.Compare(name, fwv, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// On a prefix match, strips namespaceName plus a dot from fwv and returns true; for example,
    /// MyApp.MyLib with MyApp becomes MyLib. An empty namespaceName counts as a match and leaves
    /// fwv unchanged.
    /// </summary>
    private static bool RemoveFwv(ref string fwv, string namespaceName)
    {
        if (string.IsNullOrEmpty(namespaceName))
        {
            return true;
        }

        var str = namespaceName + @".";
        if (fwv.StartsWith(@str, StringComparison.OrdinalIgnoreCase))
        {
            fwv = fwv.Substring(str.Length);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes a trailing .exe or .dll in any letter case, so App.EXE becomes App; other names pass
    /// through unchanged.
    /// </summary>
    private static string RemoveExtension(string name)
    {
        if (name.EndsWith(@".exe", StringComparison.OrdinalIgnoreCase) ||
            name.EndsWith(@".dll", StringComparison.OrdinalIgnoreCase))
        {
            name = name.Substring(0, name.Length - 4);
        }

        return name;
    }


    /// <summary>
    /// Keyed by the LicenseTypeDelegator qualified name. The stored lists are sorted and shared by
    /// every later lookup.
    /// </summary>
    private static Dictionary<string, List<LicenseInfo>> _runtimeLicensesDefinitionCache = new Dictionary<string, List<LicenseInfo>>();
    /// <summary>
    /// Names are lower-cased before storage, and HashSet.Add ignores a duplicate.
    /// </summary>
    internal static void RegisterTestHost(string name)
    {
        name = name.ToLower();
        _runtimeLicenseCache.Add(name);
    }

    /// <summary>
    /// The SA3LicenseMode environment variable set to Design, in any case, forces design mode.
    /// Otherwise the entry assembly's simple name, lower-cased, must be a registered host.
    /// </summary>
    internal static bool IsDesignModeEnabled()
    {
        if (string.Compare(Environment.GetEnvironmentVariable(@"SA3LicenseMode"), @"Design", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }

        var entryName = Assembly.GetEntryAssembly()?.GetName().Name;
        if (!string.IsNullOrEmpty(entryName) && _runtimeLicenseCache.Contains(entryName.ToLower()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Looks for the tool in four places in order: the common folder with and then without the tool
    /// subfolder, then the user folder the same way. It starts the first one found through the
    /// shell, and start failures are ignored.
    /// </summary>
    internal static void OpenLicenseFile()
    {
        var path = Path.Combine(LicensePaths.CommonFolder, LicensePaths.ToolFolder, LicensePaths.ToolFileName);
        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.CommonFolder, LicensePaths.ToolFileName);
        }
        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.UserFolder, LicensePaths.ToolFolder, LicensePaths.ToolFileName);
        }
        if (!File.Exists(path))
        {
            path = Path.Combine(LicensePaths.UserFolder, LicensePaths.ToolFileName);
        }

        if (File.Exists(path))
        {
            var startInfo = new ProcessStartInfo() { FileName = path, UseShellExecute = true };
            try
            {
                Process.Start(startInfo);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Holds the lower-cased host names that IsDesignModeEnabled checks.
    /// </summary>
    private static HashSet<string>
        _runtimeLicenseCache = new HashSet<string>();

    /// <summary>
    /// Passed as the Type to LicenseContext.GetSavedLicenseKey and SetSavedLicenseKey. Only
    /// AssemblyQualifiedName is overridden, so the context sees the string from GetQualifiedName.
    /// </summary>
    private class LicenseTypeDelegator : TypeDelegator
    {
        public LicenseTypeDelegator(string feature, string productKey, Version productVersion)
        {
            _feature = feature;
            _productKey = productKey;
            this._productVersion = productVersion;
        }

        public string Feature
        {
            get
            {
                return _feature;
            }
        }

        public string ProductKey
        {
            get
            {
                return this._productKey;
            }
        }

        public Version ProductVersion
        {
            get
            {
                return this._productVersion;
            }
        }

        public override string AssemblyQualifiedName
        {
            get
            {
                return GetQualifiedName(_feature, this._productKey, this._productVersion);
            }
        }

        private string _feature;
        private string _productKey;
        private Version _productVersion;
    }
}
