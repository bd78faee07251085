using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Reflection;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using System.Resources;

namespace C1.WPF.Core
{
    // Summary:
    //     This static class has properties and methods that manage the localization support of your application.
    static public class C1Localizer
    {
        // Summary:
        //     Gets the default culture info for your application.
        public static CultureInfo DefaultCulture { get { return CultureInfo.CurrentUICulture; } }
        //
        // Summary:
        //     Gets the default assembly name for localization.
        public static string DefaultAssembly
        {
            // When no name has been assigned, this falls back to the simple name of the entry
            // assembly. If GetEntryAssembly returns null, as when the process has no managed entry
            // point, this assembly's name is used instead.
            get { return _defaultAssembly == null ? GetAssemblyName(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()) : _defaultAssembly;}
            set { _defaultAssembly = value; }
        }

        //
        // Summary:
        //     Retrieve string depending on culture from resource files
        //
        // Parameters:
        //   resourceAssembly:
        //     Name of the assembly leading to resource file
        //   resourceDictionary:
        //     Name of the ResourceDictionary class
        //   resourceKey:
        //     The key specified by the string
        //   defaultValue:
        //     Default string for this resource
        //   currentAssembly:
        //     That is gets all manifest resources from the specified assembly.
        //
        // Returns:
        //     String value for specified resourceKey.
        public static string GetString(string resourceAssembly, string resourceDictionary, string resourceKey, string defaultValue, Assembly currentAssembly = null)
        {
            // A null culture is passed on, so the lookup below uses the current UI culture.
            return GetString(resourceAssembly, resourceDictionary, resourceKey, defaultValue, null, currentAssembly);
        }
        //
        // Summary:
        //     Retrieve string depending on culture from resource files
        //
        // Parameters:
        //   resourceAssembly:
        //     Name of the assembly leading to resource file
        //   resourceDictionary:
        //     Name of the ResourceDictionary class
        //   resourceKey:
        //     The key specified by the string
        //   defaultValue:
        //     Default string for this resource
        //   currentAssembly:
        //     Current assembly.
        //
        // Returns:
        //     String value for specified resourceKey.
        public static string GetString(string resourceAssembly, string resourceDictionary, string resourceKey, string defaultValue, CultureInfo culture, Assembly currentAssembly=null)
        {
            if (String.IsNullOrEmpty(resourceAssembly))
                throw new ArgumentNullException("resourceAssembly is null or empty");

            if (String.IsNullOrEmpty(resourceDictionary))
                throw new ArgumentNullException("resourceDictionary is null or empty");

            // In design mode an empty key returns defaultValue instead of throwing, so the
            // designer still shows the fallback text.
            if (String.IsNullOrEmpty(resourceKey))
            {
                if (GetIsInDesignMode())
                {
                    return defaultValue;
                }

                throw new ArgumentNullException("resourceKey is null or empty");
            }

            culture = culture ?? DefaultCulture;

            string s = null;
            CultureInfo ci = culture;
            string satelliteAssemblyName = null;
            if (currentAssembly != null)
            {
                // Every manifest name is scanned and the last one ending with
                // "<resourceDictionary>.resources" wins.
                var names = currentAssembly.GetManifestResourceNames();
                string resourceName = resourceDictionary + ".resources";
                foreach(var n in names)
                {
                    if (n.EndsWith(resourceName))
                    {
                        // This strips the 10 characters of ".resources", e.g.
                        // "My.App.Resources.resources" becomes "My.App.Resources".
                        satelliteAssemblyName = n.Substring(0, n.Length - 10);
                    }
                }
                // Only the generic "Resources" name is swapped for the qualified base name found
                // in currentAssembly. Any other dictionary name is used as given.
                if (resourceDictionary.Equals(ResourcesName)  && !String.IsNullOrEmpty(satelliteAssemblyName))
                {
                    resourceDictionary = satelliteAssemblyName;
                }
            }
            // The first pass walks from the requested culture up its parents, e.g. "de-AT", then
            // "de", then invariant, through the cached resource sets. It stops once the invariant
            // culture has been tried.
            while (ci != null)
            {
                //Use exist code to get string
                var rs = GetDefaultResourceSet(resourceAssembly, resourceDictionary, ci);
                if (rs != null)
                {
                    s = rs.GetString(resourceKey);

                    if (s != null)
                        return s;
                }
                // GetParent also returns null at the invariant culture, so either this break or
                // the loop test ends the walk.
                if (ci == CultureInfo.InvariantCulture)
                    break;

                ci = GetParent(ci);
            }

            // The second pass runs only when a qualified base name was found. It queries a
            // ResourceManager over currentAssembly directly, again walking up the parents.
            ci = culture;
            ResourceManager resourceManager = null;
            if (!String.IsNullOrEmpty(satelliteAssemblyName))
            {
                resourceManager = new ResourceManager(satelliteAssemblyName, currentAssembly);
            }
            if (ci != null && resourceManager != null)
            {
                // The do-while always tries the requested culture at least once. The invariant
                // culture itself is never passed explicitly here.
                do
                {
                    s = resourceManager.GetString(resourceKey, ci);

                    ci = GetParent(ci);

                } while (s == null && ci != null && ci != CultureInfo.InvariantCulture);
            }

            // Null means neither pass found the key. An empty string stored in the resources is
            // returned as is.
            return (s == null) ? defaultValue : s;
        }

        //
        // Summary:
        //     Retrieve string depending on culture from resource files
        //
        // Parameters:
        //   resourceDictionary:
        //     Name of the ResourceDictionary class
        //   resourceKey:
        //     The key specified by the string
        //   defaultValue:
        //     Default string for this resource
        //   currentAssembly:
        //     That is gets all manifest resources from the specified assembly.
        //
        // Returns:
        //     String value for specified resourceKey.
        public static string GetString(string resourceDictionary, string resourceKey, string defaultValue, Assembly currentAssembly = null)
        {
            // The convenience overloads swallow every exception, argument errors included, and
            // return defaultValue.
            try
            {
                // GetCallingAssembly must be evaluated in this public method so that it names the
                // caller's assembly and not this library.
                currentAssembly = currentAssembly ?? Assembly.GetCallingAssembly();

                return GetString(DefaultAssembly, resourceDictionary, resourceKey, defaultValue, currentAssembly);
            }
            catch
            {
                return defaultValue;
            }
        }

        //
        // Summary:
        //     Retrieve string depending on culture from resource files
        //
        // Parameters:
        //   resourceDictionary:
        //     Name of the ResourceDictionary class
        //   resourceKey:
        //     The key specified by the string
        //   defaultValue:
        //     Default string for this resource
        //   culture:
        //     Culture info
        //   currentAssembly:
        //     That is gets all manifest resources from the specified assembly.
        //
        // Returns:
        //     String value for specified resourceKey.
        public static string GetString(string resourceDictionary, string resourceKey, string defaultValue, CultureInfo culture, Assembly currentAssembly = null)
        {
            try
            {
                // Unlike the overload above, a null currentAssembly is passed on unchanged, so
                // only the first lookup pass can run.
                return GetString(DefaultAssembly, resourceDictionary, resourceKey, defaultValue, culture, currentAssembly);
            }
            catch
            {
                return defaultValue;
            }
        }

        //
        // Summary:
        //     Gets the assembly name without version.
        //
        // Parameters:
        //   assembly:
        //     Assembly.
        //
        // Returns:
        //     The assembly name without version.
        public static string GetAssemblyName(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");

            if (assembly.FullName == null)
                throw new NullReferenceException("assembly.FullName is null");

            // Only the simple name before the first comma is kept, e.g. "MyApp, Version=...,
            // Culture=neutral" becomes "MyApp".
            return assembly.FullName.Split(",")[0];
        }

        #region ** private members
        // **** helper methods (private):
        internal static DependencyObject GetTopMostParent(DependencyObject dependencyTarget, Type targetType)
        {
            // This climbs the logical tree and falls back to TemplatedParent where a
            // FrameworkElement has no logical parent. When nothing matches, it returns the last
            // ancestor reached. With a null targetType it always runs to the root.
            var parent = dependencyTarget;
            var grandParent = default(DependencyObject);

            while (true)
            {
                grandParent = LogicalTreeHelper.GetParent(parent);

                if (grandParent == null && parent is FrameworkElement)
                {
                    grandParent = (parent as FrameworkElement).TemplatedParent;
                }

                if (grandParent == null)
                {
                    break;
                }

                if (targetType != null && targetType.IsAssignableFrom(grandParent.GetType())) return grandParent;

                parent = grandParent;
                grandParent = null;
            }

            return parent;
        }

        private static bool GetIsInDesignMode()
        {
            // A new DependencyObject has no local value, so this reads the property's default,
            // which design hosts set to true.
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        /// <summary>
        /// The invariant culture is its own parent, so null is returned there to let callers stop
        /// walking.
        /// </summary>
        private static CultureInfo GetParent(CultureInfo ci)
        {
            // handle null
            if (ci == null) return null;
            // get parent culture
            var cp = ci.Parent;
            // detect invariant culture
            if (ci.Equals(cp)) return null;
            // return parent
            return cp;
        }

        private static ResourceSet GetDefaultResourceSet(string resourceAssembly, string resourceDictionary, CultureInfo cultureInfo)
        {
            Dictionary<CultureInfo, ResourceSet> resourceCache;

            // The outer lock guards only the map of dictionaries. Each per-dictionary culture
            // cache is guarded by its own lock.
            lock (_resourceSets)
            {
                // Check whether the dictionary has been loaded
                if (_resourceSets.TryGetValue(resourceDictionary, out resourceCache))
                {
                    lock (resourceCache)
                    {
                        // Check whether the culture info has been extracted
                        ResourceSet resourceSet;
                        if (resourceCache.TryGetValue(cultureInfo, out resourceSet))
                        {
                            return resourceSet;
                        }
                    }
                }
                else
                {
                    // Create a new hashmap bit (load dictionary and prepare culture space)
                    resourceCache = new Dictionary<CultureInfo, ResourceSet>();
                    // An empty cache is registered before the assembly is searched, so the slot
                    // exists even if loading fails.
                    _resourceSets.Add(resourceDictionary, resourceCache);
                }
            }

            Assembly ourAssembly = null;

            // Find our assembly
            try  
            {
                // This matches by substring of the full display name and takes the first loaded
                // assembly that contains it.
                foreach (var da in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (da.FullName.Contains(resourceAssembly))
                    {
                        ourAssembly = da;
                        break;
                    }
                }

                // A missing assembly is not cached, so a later call searches again once it has
                // been loaded.
                if (ourAssembly == null)
                {
                    return null;
                }
            }
            catch
            {
                // This may happen when working in a partial trusted environment.
                return null;
            }

            // Two threads that both missed the cache can both get here. The ContainsKey check
            // below keeps the second one from calling Add with a duplicate key, which Dictionary
            // rejects.
            lock (resourceCache)
            {
                // This actually extracts the resource set
                ResourceSet resource = GetResourceSet(ourAssembly, cultureInfo, resourceDictionary);

                if (resource == null)
                {
                    // Try to get it from the local assembly, where the code is executing
                    // Useful when this builder assembly is referenced by an external library
                    Assembly localAssembly = Assembly.GetExecutingAssembly();
                    if (localAssembly != null && !localAssembly.Equals(ourAssembly))
                    {
                        resource = GetResourceSet(localAssembly, cultureInfo, resourceDictionary);
                    }
                }

                // Cache it
                if (!resourceCache.ContainsKey(cultureInfo))
                {
                    // A null result is cached as well, so a culture with no resources is not
                    // searched for again.
                    resourceCache.Add(cultureInfo, resource);
                }

                return resource;
            }

        }

        // Extracts a resource set form an assembly
        private static ResourceSet GetResourceSet(Assembly entryAssembly, CultureInfo cultureInfo, string resourceDictionary)
        {
            // Extract the resource
            try
            {

                // Generate the name to search in the manifest
                var stringBuilder = new StringBuilder();
                if (resourceDictionary != null) stringBuilder.Append(resourceDictionary);
                // The name built here is "<dictionary>.<culture>.resources", or
                // "<dictionary>.resources" for the invariant culture, e.g.
                // "Strings.fr-FR.resources".
                stringBuilder.Append('.');
                if (!Object.ReferenceEquals(cultureInfo, CultureInfo.InvariantCulture))
                    stringBuilder.Append(cultureInfo.Name + ".");
                stringBuilder.Append("resources");
                string resourceMap = stringBuilder.ToString();

                ResourceSet resource = null;
                // Search for this name in the manifest, in the entry assembly
                {
                    var entryAssemblyResources = entryAssembly.GetManifestResourceNames();
                    foreach (var tResourceName in entryAssemblyResources)
                    {
                        // Names are matched by suffix, and the first manifest name in enumeration
                        // order wins.
                        if (tResourceName.EndsWith(resourceMap))
                        {
                            resource = ExtractResourceSet(tResourceName, entryAssembly, cultureInfo);
                            break;
                        }
                    }
                }

                // If not found, search in the satelite assembly
                if (resource == null)
                {
                    // The satellite assembly is consulted only when the main assembly has no
                    // matching resource.
                    var sateliteAssembly = GetSatelliteAssembly(entryAssembly, cultureInfo);
                    if (sateliteAssembly != null)
                    {
                        var sateliteAssemblyResources = sateliteAssembly.GetManifestResourceNames();
                        foreach (var tResourceName in sateliteAssemblyResources)
                        {
                            if (tResourceName.EndsWith(resourceMap))
                            {
                                resource = ExtractResourceSet(tResourceName, sateliteAssembly, cultureInfo);
                                break;
                            }
                        }

                    }

                }

                // If not found, try it without the culture name
                if (resource == null && !String.IsNullOrEmpty(resourceDictionary))
                {
                    // This retries with no dictionary name, so any resource ending in
                    // ".<culture>.resources" matches. The null argument also guarantees the
                    // recursion stops after this one extra level.
                    resource = GetResourceSet(entryAssembly, cultureInfo, null);
                }

                // Finally, return the resource
                return resource;

            }
            catch
            {

                // I supose that since there's no resources, there's nothing to return...
                return null;

            }
        }

        // Extract the resource set from the assembly
        private static ResourceSet ExtractResourceSet(string name, Assembly assembly, CultureInfo culture)
        {

            try
            {

                // Correct the name
                if (name.EndsWith(".resources")) name = name.Substring(0, name.Length - 10);

                // Extarct it and return the set
                var rm  = new ResourceManager(name, assembly);
                // Passing true, true means the set is created if needed and may come from a parent
                // culture's resources.
                return rm.GetResourceSet(culture, true, true);


            }
            catch
            {

                // Again, nothing to do if there's an error...
                return null;

            }

        }

        // Return the satelite assembly for an entry assembly
        private static Assembly GetSatelliteAssembly(Assembly assembly, CultureInfo culture)
        {
            // Only FileNotFoundException from the fallback call is caught here. Other failures
            // reach the catch in GetResourceSet.
            try
            {

                // Try to get it manually. Sometimes it may fail with resources placed in a
                // non runtime location like Windows, when the running language is haven't any
                // satelite culture.
                try
                {

                    // Get the assembly's location
                    var assemblyLocation = assembly.Location;
                    // If Location is empty or has no backslash, LastIndexOf gives -1 and Substring
                    // throws. Control then passes to the fallback in the catch below.
                    assemblyLocation = assemblyLocation.Substring(0, assemblyLocation.LastIndexOf('\\'));

                    // Load the satellite of this assembly
                    var sateliteLocation = assemblyLocation + "\\" + culture.Name;
                    // A satellite is requested only when a folder named after the culture exists
                    // beside the assembly. It is never requested for the invariant culture, whose
                    // Name is empty.
                    if (!String.IsNullOrEmpty(culture.Name) && Directory.Exists(sateliteLocation))
                    {
                        try
                        {
                            return assembly.GetSatelliteAssembly(culture);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }


                }
                catch
                {

                    // Get it by system method
                    // This has been put in catch to avoid trows in design mode (where the
                    // "try" code will not trow because location varible will contain a null value)
                    return assembly.GetSatelliteAssembly(culture);

                }


            }
            catch (System.IO.FileNotFoundException)
            {

                // If the satelite assembly could't be found, ignore the error.
                return null;

            }
        }

        #endregion

                #region ** private members


        /// <summary>
        /// This is the generic dictionary name that GetString replaces with the base name found in
        /// the caller's assembly.
        /// </summary>
        internal const string ResourcesName = "Resources";

        private static string _defaultAssembly = null;
        // handle to the culture-bound hashmap
        private static Dictionary<string, Dictionary<CultureInfo, ResourceSet>> _resourceSets = new Dictionary<string, Dictionary<CultureInfo, ResourceSet>>();

        #endregion ** private members

    }
}
