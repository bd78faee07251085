using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace C1.Schedule.Localization
{
	/// <summary>
	/// Common localization utilities.
	/// </summary>
	public static class C1Localizer
	{
		internal const string ResourceFolderName = "Resources";

		#region Private fields

		private static Dictionary<string, Dictionary<CultureInfo, ResourceSet>> _storedResourceSets;
		private static string _defaultAssembly;

		#endregion

		#region Init

		/// <summary>
		/// Runs once per type; every later lookup shares this one cache, which is keyed by
		/// assembly and dictionary name and then by culture.
		/// </summary>
		static C1Localizer()
		{
			_storedResourceSets = new Dictionary<string, Dictionary<CultureInfo, ResourceSet>>();
		}

		#endregion

		#region Public

		/// <summary>
		/// Represents the localizer policy for culture.
		/// It defines how resources will be returned when ResourceSet cannot be found for the specified culture.
		/// </summary>
		public static CultureInfo DefaultCulture { get { return CultureInfo.CurrentUICulture; } }

		/// <summary>
		/// Represents the localizer policy for the default resource assembly. It is used for searching resources.
		/// </summary>
		public static string DefaultAssembly
		{
			get
			{
				// An unset value is never cached, so each read falls back to the entry assembly
				// (or this one when there is no entry assembly, as under some hosts) and uses only
				// its simple name.
				return _defaultAssembly ?? GetAssemblyName(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());
			}
			set
			{
				_defaultAssembly = value;
			}
		}

		/// <summary>
		/// Returns a localized string for the specified resourceDictionary, resourceKey, and resourceAssembly.
		/// </summary>
		/// <param name="resourceAssembly">A string containing assembly name for searching linked resource files.</param>
		/// <param name="resourceDictionary">A string containing the name of the resource dictionary. This name should indicate the group of resource strings.</param>
		/// <param name="resourceKey">A string containing the name of the string resource to get.</param>
		/// <param name="defaultValue">A value to return if the resource is unavailable.</param>
		/// <returns></returns>
		public static string GetString(string resourceAssembly, string resourceDictionary, string resourceKey, string defaultValue)
		{
			// A missing assembly or dictionary name throws, but a missing key is not an error and
			// just yields defaultValue.
			if (string.IsNullOrEmpty(resourceAssembly))
				throw new ArgumentNullException("resourceAssembly is null or empty");
			if (string.IsNullOrEmpty(resourceDictionary))
				throw new ArgumentNullException("resourceDictionary is null or empty");
			if (string.IsNullOrEmpty(resourceKey))
				return defaultValue;

			var cultureInfo = DefaultCulture;
			string result = null;
			// Walks from the UI culture up its parents (for example de-AT, then de, then
			// invariant), taking the first set that has the key.
			for (var culture = cultureInfo;
				culture != null;
				culture = GetParentCulture(culture))
			{
				// Searching resources in satellite assembly.
				var resSet = GetOrAddResourceSet(resourceAssembly, resourceDictionary, culture);
				if (resSet != null)
				{
					result = resSet.GetString(resourceKey);
					if (result != null)
						return result;
				}
				// Invariant is its own parent, and GetParentCulture also stops there, so this
				// break only makes the stop explicit.
				if (culture == CultureInfo.InvariantCulture)
					break;
			}

			// Searching resources in executing assembly if they were not found in satellite assembly.
			cultureInfo = DefaultCulture;
			ResourceManager resMan = null;
			var executingAssembly = Assembly.GetExecutingAssembly();
			var resources = executingAssembly.GetManifestResourceNames();
			// The manifest name must end with "<dictionary>.resources"; the first match wins if
			// several namespaces carry the same dictionary.
			var ss = resourceDictionary + ".resources";
			foreach (var resource in resources)
				if (resource.EndsWith(ss))
				{
					// 10 is the length of ".resources"; ResourceManager expects the base name
					// without that extension.
					resMan = new ResourceManager(resource.Substring(0, resource.Length - 10), executingAssembly);
					break;
				}
			// This second pass leaves out the invariant culture, so it only reaches neutral and
			// specific cultures of the current UI culture.
			if (cultureInfo != null && resMan != null)
				do
				{
					result = resMan.GetString(resourceKey, cultureInfo);
					cultureInfo = GetParentCulture(cultureInfo);
				} while (result == null && cultureInfo != null && cultureInfo != CultureInfo.InvariantCulture);

			// A null from both passes gives defaultValue, which may itself be null.
			return result ?? defaultValue;
		}

		/// <summary>
		/// [Obsolete] Returns a localized string for the given resourceDictionary, resourceKey, and resource assembly.
		/// Use <see cref="GetString(string, string, string, string)"/> instead.
		/// </summary>
		/// <param name="resourceAssembly">A string containing assembly name for searching linked resource files.</param>
		/// <param name="resourceDictionary">A string containing the name of the resource dictionary. This name should indicate the group of resource strings.</param>
		/// <param name="resourceKey">A string containing the name of the string resource to get.</param>
		/// <param name="defaultValue">A value to return if the resource is unavailable.</param>
		/// <param name="culture">An object that represents a culture.</param>
		/// <returns></returns>
		[Obsolete("This method is obsolete. Use overload without culture parameter instead.")]
		public static string GetString(string resourceAssembly, string resourceDictionary, string resourceKey, string defaultValue, CultureInfo culture)
		{
			return GetString(resourceAssembly, resourceDictionary, resourceKey, defaultValue);
		}

		/// <summary>
		/// Returns a localized string for the given resourceDictionary and resourceKey in the default assembly.
		/// </summary>
		/// <param name="resourceDictionary">A string containing the name of the resource dictionary. This name should indicate the group of resource strings.</param>
		/// <param name="resourceKey">A string containing the name of the string resource to get.</param>
		/// <param name="defaultValue">A value to return if the resource is unavailable.</param>
		/// <returns></returns>
		public static string GetString(string resourceDictionary, string resourceKey, string defaultValue)
		{
			try
			{
				// Every failure, including a null or empty dictionary or an assembly that cannot
				// be resolved, becomes defaultValue here.
				return GetString(DefaultAssembly, resourceDictionary, resourceKey, defaultValue);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// [Obsolete] Returns a localized string for the given resourceDictionary and resourceKey in the default assembly.
		/// Use <see cref="GetString(string, string, string)"/> instead.
		/// </summary>
		/// <param name="resourceDictionary">A string containing the name of the resource dictionary. This name should indicate the group of resource strings.</param>
		/// <param name="resourceKey">A string containing the name of the string resource to get.</param>
		/// <param name="defaultValue">A value to return if the resource is unavailable.</param>
		/// <param name="culture">An object that represents a culture.</param>
		/// <returns></returns>
		[Obsolete("This method is obsolete. Use overload without culture parameter instead.")]
		public static string GetString(string resourceDictionary, string resourceKey, string defaultValue, CultureInfo culture)
		{
			return GetString(resourceDictionary, resourceKey, defaultValue);
		}

		/// <summary>
		/// Returns the name of an assembly.
		/// </summary>
		/// <param name="assembly">Assembly for which the name need to be returned.</param>
		/// <returns></returns>
		public static string GetAssemblyName(Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");
			if (assembly.FullName == null)
				throw new NullReferenceException("assembly.FullName is null");

			// FullName looks like "Name, Version=..., Culture=..., PublicKeyToken=...", so this
			// keeps only "Name".
			return assembly.FullName.Split(',')[0];
		}

		#endregion

		#region Private

		private static CultureInfo GetParentCulture(CultureInfo culture)
		{
			if (culture == null)
				return null;
			var parent = culture.Parent;
			// The root culture returns itself as Parent; returning null ends the parent walks.
			if (culture.Equals(parent))
				return null;
			return parent;
		}

		/// <summary>
		/// Caches per dictionary and culture, including null results, so a missing set is searched
		/// for only once per dictionary and culture. The cache key includes the assembly name, so
		/// each assembly keeps its own sets for a dictionary.
		/// </summary>
		private static ResourceSet GetOrAddResourceSet(string assemblyName, string resourceDictionary, CultureInfo culture)
		{
			ResourceSet resourceSet = null;
			Dictionary<CultureInfo, ResourceSet> cultureResourceSets;
			Assembly assembly;
			// Find ResourceSets, which has been created earlier, for the specific resource dictionary and culture.
			var cacheKey = assemblyName + "," + resourceDictionary;
			lock (_storedResourceSets)
			{
				if (_storedResourceSets.TryGetValue(cacheKey, out cultureResourceSets))
				{
					lock (cultureResourceSets)
						if (cultureResourceSets.TryGetValue(culture, out resourceSet))
							return resourceSet;
				}
				else
				{
					cultureResourceSets = new Dictionary<CultureInfo, ResourceSet>();
					_storedResourceSets.Add(cacheKey, cultureResourceSets);
				}
			}

			// Find the required satellite assembly.
			assembly = null;
			try
			{
				var assemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (var ass in assemblies)
					if (GetAssemblyName(ass).Equals(assemblyName))
					{
						assembly = ass;
						break;
					}
				if (assembly == null)
					return null;
			}
			catch
			{
				return null;
			}

			// Find ResourceSet for the satellite assembly, specific resource dictionary and culture.
			lock (cultureResourceSets)
			{
				// Searching resource set in satellite assembly.
				resourceSet = GetResourceSetForSatelliteAssembly(assembly, culture, resourceDictionary);

				if (resourceSet == null)
				{
					// Searching resource set in executing assembly if it has not been found in satellite assembly earlier.
					var executingAssembly = Assembly.GetExecutingAssembly();
					if (executingAssembly != null && !executingAssembly.Equals(assembly))
						resourceSet = GetResourceSetForSatelliteAssembly(executingAssembly, culture, resourceDictionary);
				}

				if (!cultureResourceSets.ContainsKey(culture))
					cultureResourceSets.Add(culture, resourceSet);
			}

			return resourceSet;
		}

		private static ResourceSet GetResourceSetForSatelliteAssembly(Assembly satelliteAssembly, CultureInfo culture, string dictionary)
		{
			try
			{
				var sb = new StringBuilder();
				if (dictionary != null)
					sb.Append(dictionary);
				sb.Append(".");
				// Builds "<dict>.<culture>.resources", or "<dict>.resources" for invariant, for
				// example "Strings.fr-FR.resources".
				if (culture != CultureInfo.InvariantCulture)
					sb.Append(culture.Name + ".");
				sb.Append("resources");
				var resourcesSuffix = sb.ToString();

				ResourceSet resourceSet = null;
				// Find ResourceSet in satellite assembly.
				var resources = satelliteAssembly.GetManifestResourceNames();
				foreach (var resource in resources)
					if (resource.EndsWith(resourcesSuffix))
					{
						resourceSet = GetResourceSet(resource, satelliteAssembly, culture);
						break;
					}

				if (resourceSet == null)
				{
					// Find ResourceSet in the culture-specific satellite assembly if it wasn't found yet.
					var ass = GetSatelliteAssembly(satelliteAssembly, culture);
					if (ass != null)
					{
						resources = ass.GetManifestResourceNames();
						foreach (var resource in resources)
							if (resource.EndsWith(resourcesSuffix))
							{
								resourceSet = GetResourceSet(resource, ass, culture);
								break;
							}
					}
				}
				// If nothing has been found try to find ResourceSet for parent resource dictionary.
				if (resourceSet == null && !string.IsNullOrEmpty(dictionary))
					resourceSet = GetResourceSetForSatelliteAssembly(satelliteAssembly, culture, null);

				return resourceSet;
			}
			catch
			{
				return null;
			}
		}

		private static ResourceSet GetResourceSet(string resource, Assembly parentAssembly, CultureInfo culture)
		{
			try
			{
				if (resource.EndsWith(".resources"))
					resource = resource.Substring(0, resource.Length - 10);
				// Passing createIfNotExists and tryParents true lets ResourceManager fall back
				// through parent cultures itself.
				return new ResourceManager(resource, parentAssembly).GetResourceSet(culture, true, true);
			}
			catch
			{
				return null;
			}
		}

		// Assembly instance for satellite resource assembly.
		private static Assembly GetSatelliteAssembly(Assembly parentAssembly, CultureInfo culture)
		{
			Assembly satelliteAssembly;
			try
			{
				try
				{
					var imageLocation = parentAssembly.CodeBase;
					var pos = imageLocation.IndexOf("///") + 3;
					var imageLocationFolder = imageLocation;
					if (pos > -1)
						imageLocationFolder = imageLocationFolder.Substring(pos);
					imageLocationFolder = imageLocationFolder.Substring(0, imageLocationFolder.LastIndexOf('/'));

					var path2 = imageLocationFolder + '/' + culture.Name;
					// Asks the runtime for a satellite only when a folder named after the culture
					// sits beside the assembly, which avoids a FileNotFoundException for every
					// culture probed.
					if (!string.IsNullOrEmpty(culture.Name) && Directory.Exists(path2))
					{
						try
						{
							return parentAssembly.GetSatelliteAssembly(culture);
						}
						catch
						{
							return null;
						}
					}
					return null;
				}
				catch
				{
				}
				// Reached only when CodeBase parsing throws; the runtime is then asked directly,
				// and only a FileNotFoundException is turned into null.
				satelliteAssembly = parentAssembly.GetSatelliteAssembly(culture);
				return satelliteAssembly;
			}
			catch (FileNotFoundException)
			{
				return null;
			}
		}

		#endregion
	}

	/// <summary>
	/// The attribute specifies that a property is localizable and provides a string key.
	/// This attribute overrides DescriptionAttribute from the System.ComponentModel namespace.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class C1DescriptionAttribute : DescriptionAttribute
	{
		#region Fields

		private string _key;

		#endregion

		#region Constructors

		/// <summary>
		/// The C1DescriptionAttribute constructor.
		/// </summary>
		/// <param name="key">String localization key.</param>
		/// <param name="description">The C1 localized description text.</param>
		public C1DescriptionAttribute(string key, string description)
		{
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
			_key = key;
			// A null or empty description makes the Description getter return the key.
			DescriptionValue = description;
		}

		/// <summary>
		/// The C1DescriptionAttribute constructor.
		/// </summary>
		/// <param name="key">String localization key.</param>
		/// <param name="formatDescription">The C1 localized description text.</param>
		/// <param name="arg0">Format argument.</param>
		public C1DescriptionAttribute(string key, string formatDescription, string arg0)
			: this(key, string.Format(formatDescription, arg0))
		{
		}

		#endregion

		#region DescriptionAttribute

		/// <inheritdoc />
		public override string Description
		{
			get
			{
				var descr = DescriptionValue;
				if (!string.IsNullOrEmpty(descr))
					return descr;
				return _key;
			}
		}

		#endregion
	}

	/// <summary>
	/// The attribute identifies the category in which a property or an event falls.
	/// The Property Browser uses categories to arrange the properties and events in their own groups.
	/// This attribute overrides CategoryAttribute from the System.ComponentModel namespace.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class C1CategoryAttribute : CategoryAttribute
	{
		#region Fields

		private string _localizedName;
		private string _categoryName;
		private readonly string _default;

		#endregion

		#region Constructors

		/// <summary>
		/// The C1CategoryAttribute constructor.
		/// </summary>
		/// <param name="categoryName">The localized category name.</param>
		public C1CategoryAttribute(string categoryName)
			: base(categoryName) { _default = categoryName; }

		/// <summary>
		/// The C1CategoryAttribute constructor.
		/// </summary>
		/// <param name="key">The string localization key.</param>
		/// <param name="categoryName">The localized category name.</param>
		public C1CategoryAttribute(string key, string categoryName)
			: base(key)
		{
			// This name is stored but never read here; the base category string is the key.
			_categoryName = categoryName;
			_default = key;
		}

		#endregion

		#region CategoryAttribute

		/// <inheritdoc />
		protected override string GetLocalizedString(string value)
		{
			if (_localizedName != null)
				return _localizedName;

			// CategoryAttribute passes its category string here; the result is cached after the
			// first call, so later calls get that first answer whatever value they pass.
			_localizedName = base.GetLocalizedString(value) ?? value;
			return _localizedName;
		}

		#endregion
	}
}
