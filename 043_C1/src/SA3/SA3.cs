/*
 * Finds the licenses that apply to a product and feature, caches them per process, and wraps the
 * preferred one in a License object. At design time, ProductManager loads the product once per
 * upper-cased code, and its licenses are filtered by product Guid, state, feature and the
 * descriptor's own Accepts check. At run time, licenses come first from a key saved in the
 * LicenseContext (written by WriteLicenseContext as four semicolon-separated slots) and then from
 * ".sa3licx" resources in every loaded assembly; they are sorted so the preferred license comes
 * first. Target-name and public-key-token checks decide whether a resource line belongs to the
 * entry assembly or may only serve as a plug-in license. SA3Log writes diagnostic files when a log
 * folder is configured.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

namespace SA3
{
    /// <summary>
    /// Represents a license for commercial usage.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "default", Exclude = true, ApplyToMembers = true)]
    internal sealed class SA3License : License
    {
        private bool isRuntime;

        private string feature;

        /// <summary>
        /// Starts as the constructor's descriptor and changes only together with currentLicense, so
        /// Product always describes the descriptor whose batch supplied the chosen license.
        /// </summary>
        private ProductDescriptor currentProduct;

        /// <summary>
        /// Null until AddComponentLicenses receives a non-empty batch; the properties below fall
        /// back to an empty string, ActivationState.None or false while it is null.
        /// </summary>
        private SA3ComponentLicense currentLicense;

        /// <summary>
        /// Keeps every license from every batch in arrival order, including those that were not
        /// chosen as current.
        /// </summary>
        private List<SA3ComponentLicense> licenses = new List<SA3ComponentLicense>();

        internal SA3License(bool isRuntime, string feature, ProductDescriptor product)
        {
            this.isRuntime = isRuntime;
            this.feature = feature;
            currentProduct = product;
        }

        /// <summary>
        /// Only the first element of each batch is compared, so each batch must already be in
        /// preference order, as GetRunTimeLicenseCore's sort provides. Compare &lt; 0 means the new
        /// license ranks ahead. For example, the first call with [A, B] makes A current; a later
        /// call with [C] replaces A only if Compare(C, A) &lt; 0, so on a tie the earlier batch
        /// wins. The cache methods pass deferred Where queries, so Any, AddRange and First each
        /// re-run the filter.
        /// </summary>
        internal void AddComponentLicenses(IEnumerable<SA3ComponentLicense> licenses, ProductDescriptor product)
        {
            if (!licenses.Any())
                return;

            // The parameter shadows the field of the same name, so "this." is needed to reach the
            // stored list.
            this.licenses.AddRange(licenses);

            var license = licenses.First();
            if (currentLicense == null || SA3ComponentLicense.Compare(license, currentLicense) < 0)
            {
                currentLicense = license;
                currentProduct = product;
            }
        }

        internal bool IsRuntime => isRuntime;

        internal string Feature => feature;

        internal ProductDescriptor Product => currentProduct;

        /// <summary>
        /// Gives an empty string rather than null when the descriptor has no product name.
        /// </summary>
        internal string ProductName => this.Product.ProductName ?? string.Empty;

        internal SA3ComponentLicense CurrentInnerLicense => currentLicense;

        internal string Edition => currentLicense != null ? currentLicense.Edition : string.Empty;

        /// <summary>
        /// Exposes the chosen license's display name as the framework's LicenseKey, or an empty
        /// string when nothing matched.
        /// </summary>
        public override string LicenseKey => currentLicense != null ? currentLicense.DisplayName : string.Empty;

        internal ActivationState State => currentLicense != null ? currentLicense.State : ActivationState.None;

        internal bool Trial => currentLicense != null ? currentLicense.Trial : false;

        internal IEnumerable<SA3ComponentLicense> AllInnerLicenses => licenses;

        /// <summary>
        /// The object holds only managed references, so there is nothing to release here.
        /// </summary>
        public override void Dispose()
        {
            //nothing resource need dispose
        }
    }

    /// <summary>
    /// Gets the cached design time and run time licenses for licensed controls.
    /// </summary>
    internal static class SA3LicenseManager
    {
        /// <summary>
        /// Keyed by the upper-cased product code; a null value caches a failed load as well, so
        /// LoadProduct runs at most once per code.
        /// </summary>
        private static Dictionary<string, Product> productDict = new Dictionary<string, Product>();
        /// <summary>
        /// Keyed by the string from BuildTypeIndicator, so each feature of the same product code
        /// and version has its own cached list.
        /// </summary>
        static Dictionary<string, List<SA3ComponentLicense>> runtimeDict = new Dictionary<string, List<SA3ComponentLicense>>();

        /// <summary>
        /// Holds lower-cased entry-assembly names; VerifyDesignTimeEnvironment lower-cases the name
        /// it looks up in the same way.
        /// </summary>
        private static HashSet<string> designTimeAppSet = new HashSet<string>();

        /// <summary>
        /// Seeds the set with entry-assembly names of designer hosts, so
        /// VerifyDesignTimeEnvironment reports design mode when one of them is running.
        /// </summary>
        static SA3LicenseManager()
        {
			//
            // For ignore custom design time validation
            //
            AddDesignTimeApp("UserControlTestContainer"); // WPF design-time
            AddDesignTimeApp("WpfSurface");          //WPF Design-time in VS for .NET Core
            AddDesignTimeApp("DesignToolsServer");   //WPF design-time in Blend
            AddDesignTimeApp("testhost");            //WPF design-time in Blend for .NET Core
        }

        /// <summary>
        /// For example, feature "chart", code "abc" and version 1.2 give "SA3.ABC.CHART, 1.2"; with
        /// an empty feature the result is "SA3.ABC, 1.2".
        /// </summary>
        private static string BuildTypeIndicator(string feature, string code, Version version)
        {
            return string.IsNullOrEmpty(feature) ?
                $"SA3.{code.ToUpperInvariant()}, {version}" :
                $"SA3.{code.ToUpperInvariant()}.{feature.ToUpperInvariant()}, {version}";
        }

        /// <summary>
        /// Stands in as the Type argument for LicenseContext's saved-key methods. Its
        /// assembly-qualified name is overridden with the product indicator, so the writer and the
        /// reader meet on the same key when both build it from the same feature, code and version.
        /// </summary>
        private class ProductType : TypeDelegator
        {
            private string _feature;

            private string _code;

            private Version _version;

            public ProductType(string feature, string code, Version version)
            {
                _feature = feature;
                _code = code;
                _version = version;
            }

            public string Feature => _feature;

            public string Code => _code;

            public Version Version => _version;

            public override string AssemblyQualifiedName => SA3LicenseManager.BuildTypeIndicator(_feature, _code, _version);
        }

        /// <summary>
        /// Uses double-checked locking. The first lookup runs without the lock; the second, under
        /// the lock, stops two threads from both loading and then both adding, which Dictionary.Add
        /// would reject with a duplicate-key exception.
        /// </summary>
        private static IEnumerable<SA3ComponentLicense> GetDesignTimeLicenseWithCache(string feature, ProductDescriptor productDescriptor)
        {
            string productName = productDescriptor.Code.ToUpperInvariant();

            Product product;
            if (!productDict.TryGetValue(productName, out product))
            {
                lock (productDict)
                {
                    if (!productDict.TryGetValue(productName, out product))
                    {
                        product = GetDesignTimeLicenseCore(productName);

                        productDict.Add(productName, product);
                    }
                }
            }

            // Logging failures are swallowed, so diagnostics can never change which licenses are
            // returned.
            try
            {
                if (SA3Log.IsEnabled())
                    SA3Log.WriteDesignTimeLog(feature, productDescriptor, product);
            }
            catch { }

            if (product != null)
            {
                // An empty feature accepts every license of the product; otherwise the license
                // must list the feature. Invalid licenses and those the descriptor rejects are
                // always dropped.
                return product.Licenses.Where(license => license.ProductId == productDescriptor.Guid && license.State != ActivationState.Invalid &&
                                                        (string.IsNullOrEmpty(feature) || license.Features.Contains(feature)) &&
                                                        productDescriptor.Accepts(license));
            }

            //license not found
            return Enumerable.Empty<SA3ComponentLicense>();
        }

        /// <summary>
        /// Build-only licenses are kept only while IsLicenseCompiling reports that the license
        /// compiler is the entry assembly; every other host loses them before the product is
        /// cached.
        /// </summary>
        private static Product GetDesignTimeLicenseCore(string code)
        {
            var product = ProductManager.LoadProduct(code);
            if (product != null && !IsLicenseCompiling())
            {
                //remove build-only licenses
                product.Licenses.RemoveAll(lic => string.Compare(lic.LocalUsage, "build-only", StringComparison.OrdinalIgnoreCase) == 0);
            }
            return product;
        }

        /// <summary>
        /// Recognises license compilation by an entry assembly whose full name starts with "lc" and
        /// ends with a fixed public key token; a null entry assembly or name means false.
        /// </summary>
        private static bool IsLicenseCompiling()
        {
            var asm = Assembly.GetEntryAssembly();
            if (asm != null)
            {
                string fullname = asm.FullName;
                if (fullname != null &&
                    fullname.StartsWith("lc", StringComparison.OrdinalIgnoreCase) &&
                    fullname.EndsWith("PublicKeyToken=b03f5f7f11d50a3a", StringComparison.OrdinalIgnoreCase))
                {
                    //skip visual studio load for smart assembly
                    return true;
                }
            }

            return false;
        }

        internal static SA3License GetDesignTimeLicense(string feature, ProductDescriptor productDescriptor)
        {
            var license = new SA3License(false, feature, productDescriptor);
            license.AddComponentLicenses(GetDesignTimeLicenseWithCache(feature, productDescriptor), productDescriptor);

            return license;
        }

        /// <summary>
        /// The first descriptor is the fallback Product when no batch matches; an empty array makes
        /// First throw. Each descriptor's batch competes through AddComponentLicenses, so with
        /// descriptors P1 and P2 the license from P2 is chosen only if it ranks ahead of P1's.
        /// </summary>
        internal static SA3License GetDesignTimeLicense(string feature, params ProductDescriptor[] productDescriptors)
        {
            var license = new SA3License(false, feature, productDescriptors.First());

            foreach (var productDescriptor in productDescriptors)
                license.AddComponentLicenses(GetDesignTimeLicenseWithCache(feature, productDescriptor), productDescriptor);

            return license;
        }

        /// <summary>
        /// The Guid, state, feature and Accepts filter runs after the cache lookup, so descriptors
        /// that share code, version and feature share one cached list but can still see different
        /// licenses.
        /// </summary>
        private static IEnumerable<SA3ComponentLicense> GetRunTimeLicenseWithCache(string feature, ProductDescriptor productDescriptor)
        {
            var productType = new ProductType(feature, productDescriptor.Code, productDescriptor.Version);
            string typeName = productType.AssemblyQualifiedName;

            List<SA3ComponentLicense> productLicenses;
            if (!runtimeDict.TryGetValue(typeName, out productLicenses))
            {
                lock (runtimeDict)
                {
                    if (!runtimeDict.TryGetValue(typeName, out productLicenses))
                    {
                        productLicenses = GetRunTimeLicenseCore(productType);

                        runtimeDict.Add(typeName, productLicenses);
                    }
                }
            }

            if (productLicenses != null)
            {
                return productLicenses.Where(lic => lic.ProductId == productDescriptor.Guid && lic.State != ActivationState.Invalid &&
                                                (string.IsNullOrEmpty(feature) || lic.Features.Contains(feature)) &&
                                                productDescriptor.Accepts(lic));
            }

            //license not found
            return Enumerable.Empty<SA3ComponentLicense>();
        }

        internal static SA3License GetRunTimeLicense(string feature, ProductDescriptor productDescriptor)
        {
            var license = new SA3License(true, feature, productDescriptor);
            license.AddComponentLicenses(GetRunTimeLicenseWithCache(feature, productDescriptor), productDescriptor);

            return license;
        }

        internal static SA3License GetRunTimeLicense(string feature, params ProductDescriptor[] productDescriptors)
        {
            // Same selection as the design-time overload, but the resulting license is marked as
            // run time.
            var license = new SA3License(true, feature, productDescriptors.First());

            foreach (var productDescriptor in productDescriptors)
                license.AddComponentLicenses(GetRunTimeLicenseWithCache(feature, productDescriptor), productDescriptor);

            return license;
        }

        /// <summary>
        /// Reads the saved context key first and the embedded resources second, then sorts, so the
        /// preferred license is first regardless of where it came from, as AddComponentLicenses
        /// expects.
        /// </summary>
        private static List<SA3ComponentLicense> GetRunTimeLicenseCore(ProductType productType)
        {
            //read the runtime licenses from context, scripted by sa3-licensewriter.ps1
            var licenses = new List<SA3ComponentLicense>();
            try
            {
                //backup current context, try to read our license only
                var backupContext = LicenseManager.CurrentContext;
                // The current context is cleared before being read back, so the lookup is not done
                // through whatever context was set before; the backup is put back once the read
                // succeeds.
                LicenseManager.CurrentContext = null;
                ReadLicenseContext(licenses, LicenseManager.CurrentContext, productType);
                LicenseManager.CurrentContext = backupContext;
            }
            catch { }

            //read runtime license without calling license context
            GetRunTimeLicenseNative(licenses, productType);

            // Sorts ascending by SA3ComponentLicense.Compare, which puts the license that compares
            // lowest, the preferred one, at index 0.
            licenses.Sort(SA3ComponentLicense.Compare);

            try
            {
                if (SA3Log.IsEnabled())
                    SA3Log.WriteRunTimeLog(productType.Code, productType.Feature, licenses);
            }
            catch { }

            return licenses;
        }

        /// <summary>
        /// Saves "milliseconds since the Unix epoch;instance Guid in N format (32 hex digits, no
        /// hyphens);base64 instance name;base64 native data", the four-slot layout
        /// ReadLicenseContextCore expects. Nothing is written when the license or its native data
        /// is null.
        /// </summary>
        internal static void WriteLicenseContext(LicenseContext context, string feature, ProductDescriptor product, SA3DesignTimeLicense license)
        {
            if (license == null || license.NativeData == null)
                return;

            var instance = ProductManager.CreateInstanceData();
            var slots = new List<string>
            {
                DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture),
                instance.InstanceID.ToString("N"),
                Crypto.ToBase64(instance.InstanceName),
                Crypto.ToBase64(license.NativeData)
            };
            string data = string.Join(";", slots);

            context.SetSavedLicenseKey(new ProductType(feature, product.Code, product.Version), data);
        }

        /// <summary>
        /// The context is first queried with a null assembly and stops at the first license found.
        /// Otherwise the loaded assemblies are scanned, and the first one with a non-empty saved
        /// key ends the loop even if that key fails to parse. Without an entry assembly the scan is
        /// skipped.
        /// </summary>
        private static void ReadLicenseContext(List<SA3ComponentLicense> licenses, LicenseContext context, ProductType productType)
        {
            //read design time written license from current App Domain
            string data = context.GetSavedLicenseKey(productType, null);
            var license = ReadLicenseContextCore(data, productType, false);
            if (license != null)
            {
                licenses.Add(license);
                return;
            }

            //read design time written license from other AppDomains
            var entryAsm = Assembly.GetEntryAssembly();
            if (entryAsm == null)
                return;

            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                data = context.GetSavedLicenseKey(productType, asm);
                if (!string.IsNullOrEmpty(data))
                {
                    bool fromOtherAssembly = false;
                    // A saved key in an assembly whose public key token differs from the entry
                    // assembly's is read as a plug-in license, which ReadLicenseContextCore
                    // accepts only if it allows plug-ins.
                    if (!HasSamePublicKeyToken(asm, entryAsm))
                    {
                        //scripter may be used other assemblies' license scripted in license writer as license from other assembly
                        //so we can add the plugin features which license exist in other assemblies
                        fromOtherAssembly = true;
                    }
                    license = ReadLicenseContextCore(data, productType, fromOtherAssembly);
                    if (license != null)
                        licenses.Add(license);

                    //found, so treat this product is licensed
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null for empty data, for any slot count other than four, or when unpacking
        /// fails. Bad numbers or Guids throw from Parse, and that exception reaches the catch in
        /// GetRunTimeLicenseCore. The product code is passed to Unpack here, whereas resource lines
        /// pass null.
        /// </summary>
        private static SA3RunTimeLicense ReadLicenseContextCore(string data, ProductType productType, bool isPlugin)
        {
            if (string.IsNullOrEmpty(data))
                return null;

            var slots = data.Split(';');
            if (slots.Length != 4) // "date;instanceId;instanceName;licenseData"
                return null;

            DateTimeOffset date = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(slots[0], CultureInfo.InvariantCulture));
            Guid instanceID = Guid.Parse(slots[1]);
            string instanceName = Crypto.TextFromBase64(slots[2]);
            string nativeData = Crypto.TextFromBase64(slots[3]);

            var unpack = LicensePacker.Unpack(nativeData, instanceID, instanceName, productType.Code);
            if (unpack == null)
                return null;

            var license = new SA3RunTimeLicense(unpack, nativeData, date, instanceName);
            if (isPlugin)
            {
                //only runtime feature enabled licenses can be used in plugin assemblies 
                return license.AllowPlugIn ? license : null;
            }
            return license;
        }

        /// <summary>
        /// Verifies the public key token of both assemblies are identical or not.
        /// </summary>
        private static bool HasSamePublicKeyToken(Assembly asm1, Assembly asm2)
        {
            string publicKeyToken1 = GetAssemblyPublicKeyToken(asm1);
            if (!string.IsNullOrEmpty(publicKeyToken1))
            {
                string publicKeyToken2 = GetAssemblyPublicKeyToken(asm2);
                if (string.Compare(publicKeyToken1, publicKeyToken2, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }

            //in some reflection environment, we have no permission to get a public key from assemblies
            //but in most cases, only lc library has strong name, so we assume lc library has same or empty public key token with other library
            //the most luck case is both exe or library has strong name
            return false;
        }

        /// <summary>
        /// Formats the token as upper-case hex without separators; for example, bytes 0x0A, 0xFF
        /// give "0AFF". Unsigned assemblies, and any failure to read the name, give an empty
        /// string.
        /// </summary>
        private static string GetAssemblyPublicKeyToken(Assembly asm)
        {
            try
            {
                var publicKeyToken = asm.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length > 0)
                    return BitConverter.ToString(publicKeyToken).Replace("-", string.Empty);
            }
            catch {}

            return string.Empty;
        }

        /// <summary>
        /// The entry assembly is scanned first and then skipped in the loop, so it is never read
        /// twice. Every scan receives the entry assembly, so target names are judged against the
        /// running application.
        /// </summary>
        private static void GetRunTimeLicenseNative(List<SA3ComponentLicense> licenses, ProductType product)
        {
            //the conflict names solution:
            //  1. use public key token first
            //  2. use file name(without extension) second, and file name may be *.exe, *.dll or *.netmodule

            var entryAsm = Assembly.GetEntryAssembly();
            if (entryAsm != null)
                GetRunTimeLicenseNativeCore(licenses, product, entryAsm, entryAsm);

            foreach (var targetAsm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (targetAsm != entryAsm) //skip entry assembly
                    GetRunTimeLicenseNativeCore(licenses, product, targetAsm, entryAsm);
            }
        }

        /// <summary>
        /// Dynamic assemblies have no manifest resources to read and are skipped. Each resource is
        /// read inside its own try, so one unreadable resource does not stop the others.
        /// </summary>
        private static void GetRunTimeLicenseNativeCore(List<SA3ComponentLicense> licenses, ProductType product, Assembly target, Assembly entry)
        {
            if (target.IsDynamic)
                return; //skip dynamic assembly

            foreach (var resName in target.GetManifestResourceNames())
            {
                if (resName.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase)) //SA3 licenses resource
                {
                    try
                    {
                        var stream = target.GetManifestResourceStream(resName);
                        if (stream != null)
                            GetRunTimeLicenseNativeFromStream(licenses, product, target, entry, stream);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Only non-empty lines whose text begins with the product code, compared without case, are
        /// parsed; each line can yield at most one license.
        /// </summary>
        private static void GetRunTimeLicenseNativeFromStream(List<SA3ComponentLicense> licenses, ProductType product, Assembly target, Assembly entry, Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    string license = reader.ReadLine();
                    if (!string.IsNullOrEmpty(license) && license.StartsWith(product.Code, StringComparison.OrdinalIgnoreCase))
                    {
                        var nativeLicense = ParseNativeLicenseData(product, license, target, entry);
                        if (nativeLicense != null)
                            licenses.Add(nativeLicense);
                    }
                }
            }
        }
        
        /// <summary>
        /// Needs at least six slots; extra slots are ignored. The date here is in seconds since the
        /// Unix epoch, unlike the milliseconds in the context format. Any parse or decode exception
        /// makes the line yield null.
        /// </summary>
        private static SA3RunTimeLicense ParseNativeLicenseData(ProductType product, string licenseLine, Assembly target, Assembly entry)
        {
            var slots = licenseLine.Split(';'); //code;base64(target name);productId;base64(instance name);date;native data
            if (slots.Length < 6)
                return null;

            try
            {
                string productCode = slots[0];
                string targetName = Crypto.TextFromBase64(slots[1]);
                Guid instanceId = Guid.Parse(slots[2]);
                string instanceName = Crypto.TextFromBase64(slots[3]);
                DateTimeOffset date = DateTimeOffset.FromUnixTimeSeconds(long.Parse(slots[4], CultureInfo.InvariantCulture));

                //data format:
                //  0. type(obsoleted)
                //  1. target assembly name
                //  2. product guid
                //  3. instance name
                //  4. expired date
                //  5. license data vector base64 format
                //      0. license data code 801-803
                //      1. password hash32 = double.ToString(password)
                //      2. custom key = data.Company
                //      3. password = data.PasswordHash32.From();
                //      4. edition = data.Edition;
                //      5. state = data.State;//Licensed = 1    invalid
                //      6. startdate = data.StartDate.ToString(CultureInfo.InvariantCulture);
                //      7. expireddate = data.ExpiredDate.ToString(CultureInfo.InvariantCulture);
                //      8. features = data.Features;
                //      need double check if the license come from other assembly

                string nativeData = Crypto.TextFromBase64(slots[5]);
                var unpack = LicensePacker.Unpack(nativeData, instanceId, instanceName, null);
                if (unpack == null)
                    return null;

                var license = new SA3RunTimeLicense(unpack, nativeData, date, instanceName);
                // The first tier accepts a line whose target name matches the entry application,
                // either directly or through the entry prefix handled in VerifyTargetName.
                if (VerifyTargetName(target, entry, targetName)) //native license is usable for entry assembly
                    return license;

                // With a null entry, VerifyTargetName skips the prefix step and matches the name
                // against the target assembly itself. The license is then accepted when both
                // assemblies share a public key token.
                if ((entry != null) && VerifyTargetName(target, null, targetName) && HasSamePublicKeyToken(target, entry))
                {
                    //assume plug-in features in strong named assemblies could be plug-ins for other assemblies
                    return license;
                }

                //license for other assemblies, only runtiem feature enabled licenses can be used
                return license.AllowPlugIn ? license : null;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// For the entry assembly, only its file or module names are compared. For any other
        /// assembly, the name must begin with the entry's token or, failing that, the entry's
        /// simple name followed by a dot. What remains must match the target's token or one of its
        /// module names. For example, entry "Sample.App" (unsigned), target "Ctrl" and name
        /// "Sample.App.Ctrl.dll" strip to "Ctrl.dll" and then match module "Ctrl.dll".
        /// </summary>
        private static bool VerifyTargetName(Assembly target, Assembly entry, string targetName)
        {
            //targetName from scripter should always has ".exe" or ".dll" file extension
            //  these are scripted by powershell sa3-licensewriter.ps1
            //  from "$($Assembly.GetName().Name)$($extOfAssembly)"
            if (target == entry)
                return VerifyTargetNameByFileName(target, true, targetName);

            //for scripterd license
            if (entry != null)
            {
                bool remained = false;
                var targetPublicKeyToken = GetAssemblyPublicKeyToken(entry);
                if (!string.IsNullOrEmpty(targetPublicKeyToken))
                    remained = RemoveTargetPrefix(ref targetName, targetPublicKeyToken);
                // The simple name is tried when the entry has no token, or when the name did not
                // begin with that token.
                if (!remained) //use name prefix if public key token not remained
                {
                    string targetAsmName = entry.GetName().Name;
                    if (!string.IsNullOrEmpty(targetAsmName))
                        remained = RemoveTargetPrefix(ref targetName, targetAsmName);
                }
                // targetName is Sample.App.exe for _V_exe_WpfCtrl.ps1 license writer
                // targetName is <publickeytoken>.Sample.App.exet for _V_exet_WpfCtrl.ps1 license writer
                if (!remained)
                    return false;
            }

            //check if the target module is exe/dll, if true, the both target name should also be public key for native license
            string targetKey = GetAssemblyPublicKeyToken(target);
            // A remaining name equal to the target's own public key token accepts the license
            // without any file-name check.
            if (!string.IsNullOrEmpty(targetKey) && targetName.Equals(targetKey, StringComparison.OrdinalIgnoreCase))
                return true;

            return VerifyTargetNameByFileName(target, false, targetName);
        }

        /// <summary>
        /// Comparisons ignore case and a trailing ".exe" or ".dll" on both sides, so "App.exe"
        /// matches a module named "App.dll".
        /// </summary>
        private static bool VerifyTargetNameByFileName(Assembly target, bool isEntryAssembly, string targetName)
        {
            //exe or dll file
            targetName = RemoveFileSuffix(targetName);
            // When the entry assembly reports an empty Location, the file name of the first
            // command-line argument is used as its name.
            if (string.IsNullOrEmpty(target.Location) && isEntryAssembly && target == Assembly.GetEntryAssembly())
            {
                //for .NET core executable, location is empty
                if (string.Compare(RemoveFileSuffix(new FileInfo(Environment.GetCommandLineArgs()[0]).Name), targetName, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }

            var modules = target.GetLoadedModules();
            foreach (var module in modules)
            {
                //module name or scope is identical with target name
                //because of .NET core assmeblies are loaded by whole directory, module scopename will be full filename
                //the scope name may be target.Location, so we use module name instead
                var name = RemoveFileSuffix(module.Name);
                // Module names wrapped in angle brackets are not file names, so the scope name is
                // compared instead.
                if (name.StartsWith("<") && name.EndsWith(">"))
                {
                    //some loaded module name looks like <wpf_assembly_name>
                    name = RemoveFileSuffix(module.ScopeName);
                }

                if (string.Compare(name, targetName, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For example, prefix "ABC" turns "abc.Tool.exe" into "Tool.exe" and returns true. An
        /// empty prefix returns true and leaves the name as it is; a name without the prefix and
        /// dot returns false and is unchanged.
        /// </summary>
        private static bool RemoveTargetPrefix(ref string targetName, string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
                return true;

            string sig = prefix + ".";
            if (targetName.StartsWith(sig, StringComparison.OrdinalIgnoreCase))
            {
                targetName = targetName.Substring(sig.Length);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both suffixes are four characters long, so one Substring handles either; "App.dll"
        /// becomes "App". Only one suffix is removed, and any other extension stays.
        /// </summary>
        private static string RemoveFileSuffix(string filename)
        {
            if (filename.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ||
                filename.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
            {
                filename = filename.Substring(0, filename.Length - ".exe".Length);
            }
            return filename;
        }

        /// <summary>
        /// Lower-cases with the current culture; VerifyDesignTimeEnvironment lower-cases the same
        /// way, so lookups stay consistent. Adding a duplicate leaves the set unchanged.
        /// </summary>
        internal static void AddDesignTimeApp(string app)
        {
            app = app.ToLower();
            designTimeAppSet.Add(app);
        }

        /// <summary>
        /// Setting the environment variable SA3LicenseMode to "Design", in any case, forces design
        /// mode. Otherwise the entry assembly's simple name must be in the set; a null entry
        /// assembly gives false.
        /// </summary>
        internal static bool VerifyDesignTimeEnvironment()
        {
            if (string.Compare(Environment.GetEnvironmentVariable("SA3LicenseMode"), "Design", StringComparison.OrdinalIgnoreCase) == 0)
                return true;

            //AppDomain.CurrentDomain.IsDefaultAppDomain() is not avaliable for .NET Core, so use assembly name
            var asmName = Assembly.GetEntryAssembly()?.GetName().Name;
            if (!string.IsNullOrEmpty(asmName) && designTimeAppSet.Contains(asmName.ToLower()))
                return true;

            return false;
        }

        /// <summary>
        /// Runs activate tool if the license is not interactive to ask users to activate licenses.
        /// </summary>
        internal static void RunActivateTool()
        {
            // Tries four locations in order: the global root's UI folder, the global root, the
            // local root's UI folder, and the local root. The first path that exists is started.
            string wpfTool = FileHelper.SA3_TOOL_UI;
            var uiPath = Path.Combine(FileHelper.RootPathGlobal, FileHelper.WinUIFolder, wpfTool);
            if (!File.Exists(uiPath))
                uiPath = Path.Combine(FileHelper.RootPathGlobal, wpfTool);
            if (!File.Exists(uiPath))
                uiPath = Path.Combine(FileHelper.RootPathLocal, FileHelper.WinUIFolder, wpfTool);
            if (!File.Exists(uiPath))
                uiPath = Path.Combine(FileHelper.RootPathLocal, wpfTool);
            if (File.Exists(uiPath))
            {
                // Shell execute starts the tool as its own process; if the start fails, the
                // exception is swallowed and nothing is reported.
                var psi = new ProcessStartInfo() { FileName = uiPath, UseShellExecute = true };
                try
                {
                    Process.Start(psi);
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Only for internal usage to trouble shooting purpose.
    /// </summary>
    internal static class SA3Log
    {
        /// <summary>
        /// Null means the folder has not been looked up yet. Once set to an empty string, IsEnabled
        /// returns false without asking FileHelper again.
        /// </summary>
        internal static string logFolder;

        internal static bool IsEnabled()
        {
            if (logFolder == null)
                logFolder = FileHelper.GetLogFolder();

            return !string.IsNullOrEmpty(logFolder);
        }

        internal static void WriteDesignTimeLog(string feature, ProductDescriptor productDescriptor, Product product)
        {
            if (string.IsNullOrEmpty(logFolder))
                return;

            // Each call creates a file named from the local time down to ten-thousandths of a
            // second, giving sixteen digits, for example "yyMMddHHmmssffff.log" filled in.
            var fileName = Path.Combine(logFolder, $"{DateTime.Now:yyMMddHHmmssffff}.log");
            using (var sw = File.CreateText(fileName))
            {
                sw.WriteLine($"Machine: {Environment.MachineName}"); 
                sw.WriteLine($"Product: {productDescriptor.Code}, {productDescriptor.Guid}, {productDescriptor.Version}");
                sw.WriteLine($"Feature: {feature}");

                // The product's data and license lines are written only when loading succeeded; a
                // null product leaves just the header lines.
                if (product != null)
                {
                    sw.WriteLine("Data:");
                    sw.WriteLine(product.Data.NativeData);

                    foreach (var license in product.Licenses)
                    {
                        sw.WriteLine($"{license.DisplayName}, State={license.State}, Trial={license.Trial}, Expired={license.ExpiredDate}, Native={Crypto.ToBase64(license.NativeData ?? string.Empty)}");
                    }
                }
            }
        }

        internal static void WriteRunTimeLog(string code, string feature, List<SA3ComponentLicense> licenses)
        {
            if (string.IsNullOrEmpty(logFolder))
                return;

            var fileName = Path.Combine(logFolder, $"{DateTime.Now:yyMMddHHmmssffff}.log");
            using (var sw = File.CreateText(fileName))
            {
                sw.WriteLine($"Product: {code}, {feature}");

                //licenses info
                sw.WriteLine($"Entry Assembly: {GetAssemblyName(Assembly.GetEntryAssembly())}");
                // Logs the entry, calling and executing assemblies, since these decide which
                // resources and saved keys the run-time lookup can see.
                sw.WriteLine($"Calling Assembly: {GetAssemblyName(Assembly.GetCallingAssembly())}");
                sw.WriteLine($"Executing Assembly: {GetAssemblyName(Assembly.GetExecutingAssembly())}");

                sw.WriteLine(new string('-', 80));
                sw.WriteLine($"Loaded Licenses");
                foreach (var license in licenses)
                {
                    sw.WriteLine($"{license.DisplayName}, State={license.State}, Trial={license.Trial}, Expired={license.ExpiredDate}, Native={Crypto.ToBase64(license.NativeData ?? string.Empty)}");
                }

                sw.WriteLine(new string('-', 80));
                WriteStackTrace(sw);

                //app domains info
                sw.WriteLine(new string('-', 80));
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    WriteAssembly(sw, asm);
                }
            }
        }

        private static void WriteStackTrace(StreamWriter sw)
        {
            try
            {
                // The first seven frames are skipped; each remaining frame is written
                // Base32-encoded rather than as plain text, while an exception raised while
                // tracing is written in plain text.
                var stack = new System.Diagnostics.StackTrace(7);
                var frames = stack.GetFrames();
                foreach (var frame in frames)
                {
                    var method = frame.GetMethod();
                    if (method != null)
                    {
                        //better for keep license info safety and integrity
                        sw.WriteLine(Base32.TextToBase32($"  at {method.DeclaringType?.FullName}.{method.Name}"));
                    }
                    else
                    {
                        sw.WriteLine(Base32.TextToBase32("  at ?"));
                    }
                }
            }
            catch (Exception ex)
            {
                sw.WriteLine("- Exception:" + ex.GetType()?.ToString());
                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
            }
        }

        private static void WriteAssembly(StreamWriter sw, Assembly asm)
        {
            try
            {
                sw.WriteLine($"- {asm.GetName()}");

                // Dynamic assemblies get only a marker line, because their modules and resources
                // are not listed.
                if (asm.IsDynamic)
                {
                    sw.WriteLine("  - [Dynamic]");
                    return;
                }
                
                sw.WriteLine($"  - Modules");
                foreach (var module in asm.Modules)
                {
                    sw.WriteLine($"    - {module.Name}({module.ScopeName})");
                }

                sw.WriteLine($"  - Resources");
                foreach (var resName in asm.GetManifestResourceNames())
                {
                    // Only license-related resources are dumped, each as base64 of its raw bytes.
                    if (resName.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase) ||
                        resName.EndsWith(".gclicx", StringComparison.OrdinalIgnoreCase) ||
                        resName.EndsWith(".licenses", StringComparison.OrdinalIgnoreCase))
                    {
                        sw.WriteLine($"    - {resName}= {GetResource(asm, resName)}");
                    }
                }
            }
            catch (Exception ex)
            {
                sw.WriteLine("- Exception:" + ex.GetType()?.ToString());
                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
            }
        }

        private static string GetAssemblyName(Assembly asm)
        {
            // Placeholders stand in for a null assembly or a failing GetName, so one bad assembly
            // does not end the log.
            if (asm == null)
                return "[null]";

            try
            {
                return asm.GetName().ToString();
            }
            catch
            {
                return "[exception]";
            }
        }

        private static string GetResource(Assembly asm, string resName)
        {
            var stream = asm.GetManifestResourceStream(resName);
            if (stream == null)
                return "[null]";

            using (var br = new BinaryReader(stream))
            {
                // Reads the whole stream in one call, using its Length cast to int as the byte
                // count.
                return Convert.ToBase64String(br.ReadBytes((int)stream.Length));
            }
        }
    }

    /// <summary>
    /// Represents personalized text to show in readme message box.
    /// </summary>
    internal class SRTextPart
    {
        /// <summary>
        /// Text defaults to plain, with an empty Url meaning the part is not a link.
        /// </summary>
        public SRTextPart(string text, bool bold = false, string url = "")
        {
            this.Text = text;
            this.Bold = bold;
            this.Url = url;
        }

        public string Text { get; set; }
        public bool Bold { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Represents link action in readme message box.
    /// </summary>
    internal class SRLinkAction
    {
        /// <summary>
        /// Pairs the link's visible text with the callback to run when it is chosen.
        /// </summary>
        public SRLinkAction(string text, Action action)
        {
            this.Text = text;
            this.Action = action;
        }

        public string Text { get; set; }

        public Action Action { get; set; }
    }
}
