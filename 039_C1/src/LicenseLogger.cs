/*
 * Writes diagnostic license logs into a folder that IsLoggingEnabled resolves and keeps in
 * logDirectory. Call IsLoggingEnabled first: both writers return without output while logDirectory
 * is null or empty. Each write creates a new file named from the current local time. The runtime
 * log holds machine, product, feature and catalog lines. The design log adds the entry, calling
 * and executing assemblies, an encoded stack trace, and every loaded assembly with its modules and
 * its license-related resources as Base64. Failures inside stack and assembly logging are written
 * into the log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal static class LicenseLogger
{
    #region Load & Save

    /// <summary>
    /// Null means not yet resolved, and an empty string after resolution means logging is off. The
    /// field is shared by all callers without locking.
    /// </summary>
    internal static string logDirectory;

    /// <summary>
    /// Resolves the folder only while the field is null. If LicensePaths returns null, the lookup
    /// repeats on later calls; an empty result is kept and turns logging off from then on.
    /// </summary>
    internal static bool IsLoggingEnabled()
    {
        if (logDirectory == null)
        {
            logDirectory = LicensePaths.GetLogFolder();
        }

        if (!string.IsNullOrEmpty(logDirectory))
        {
            return true;
        }
        return false;
    }

    internal static void WriteRuntimeLog(string feature, LicenseProduct product, LicenseCatalog licenseDefinition)
    {
        // Guard for callers that skip IsLoggingEnabled; nothing is written.
        if (string.IsNullOrEmpty(logDirectory))
        {
            return;
        }

        // The yyMMddHHmmssffff format gives a sixteen-digit name down to ten-thousandths of a
        // second, and CreateText overwrites any file that already has that name.
        var filePath = Path.Combine(logDirectory,
            string.Format(@"{0:yyMMddHHmmssffff}.log", DateTime.Now));
        using (var writer = System.IO.File.CreateText(filePath))
        {
            writer.WriteLine(string.Format(@"Machine: {0}", Environment.MachineName));

            writer.WriteLine(string.Format(@"Product: {0}, {1}, {2}",
                product.ProductKey, product.ProductGuid, product.ProductVersion));

            writer.WriteLine(string.Format(@"Feature: {0}", feature));

            // Without a catalog only the machine, product and feature header lines are written.
            if (licenseDefinition != null)
            {
                writer.WriteLine(@"Data:");
                writer.WriteLine(licenseDefinition.SystemData.LicenseString);
                foreach (var license in licenseDefinition.Licenses)
                {
                    // A null license string is replaced by an empty string before
                    // LicenseHelper2.EncodeString is applied.
                    writer.WriteLine(
                        string.Format(@"{0}, State={1}, Trial={2}, Expired={3}, Native={4}",
                                        license.LicenseKey, license.State, license.Trial, license.Expired, LicenseHelper2.EncodeString(license.LicenseString ?? string.Empty)));
                }
            }
        }
    }

    internal static void WriteDesignLog(string productKey, string feature, List<LicenseInfo> licenses)
    {
        if (string.IsNullOrEmpty(logDirectory))
        {
            return;
        }

        var filePath = Path.Combine(logDirectory,
            string.Format(@"{0:yyMMddHHmmssffff}.log", DateTime.Now));
        using (var writer = System.IO.File.CreateText(filePath))
        {
            writer.WriteLine(string.Format(@"Product: {0}, {1}",
                productKey, feature));

            // GetFullName turns a null assembly into [null], since GetEntryAssembly returns null
            // when there is no managed entry point.
            writer.WriteLine(string.Format(@"Entry Assembly: {0}", GetFullName(Assembly.GetEntryAssembly())));
            writer.WriteLine(string.Format(@"Calling Assembly: {0}", GetFullName(Assembly.GetCallingAssembly())));
            writer.WriteLine(string.Format(@"Executing Assembly: {0}", GetFullName(Assembly.GetExecutingAssembly())));

            writer.WriteLine(new string('-', 80));

            writer.WriteLine(string.Format(@"Loaded Licenses"));
            foreach (var license in licenses)
            {
                writer.WriteLine(
                    string.Format(@"{0}, State={1}, Trial={2}, Expired={3}, Native={4}",
                                    license.LicenseKey, license.State, license.Trial, license.Expired, LicenseHelper2.EncodeString(license.LicenseString ?? string.Empty)));
            }

            writer.WriteLine(new string('-', 80));

            // The stack frames sit between the license list and the assembly dump, separated by
            // eighty-dash rulers.
            LogStack(writer);

            writer.WriteLine(new string('-', 80));

            // Every assembly loaded in the current domain is logged. Each call has its own try
            // block, so one failing assembly does not stop the rest.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies)
            {
                LogAssembly(writer, assembly);
            }
        }
    }

    #endregion

    #region Log

    private static void LogStack(StreamWriter writer)
    {
        try
        {
            // Skips the innermost seven frames before recording. Each remaining frame is written
            // as its type and method name passed through Base32Encoder.EncodeText, and a frame
            // without a method is written as an encoded placeholder.
            var trace = new System.Diagnostics.StackTrace(7);
            var frames = trace.GetFrames();
            foreach (var frame in frames)
            {
                var method = frame.GetMethod();
                if (method != null)
                {
                    string methodSignature = string.Format(@"  at {0}.{1}",
                                                           method.DeclaringType?.FullName, method.Name);

                    writer.WriteLine(Base32Encoder.EncodeText(methodSignature));
                }
                else
                {
                    writer.WriteLine(Base32Encoder.EncodeText(@"  at ?"));
                }
            }
        }
        catch (Exception ex)
        {
            // An error while walking frames is recorded in the log rather than thrown, so the
            // assembly section is still written.
            writer.WriteLine(@"- Exception:" + ex.GetType());
            writer.WriteLine(ex.Message);
            writer.WriteLine(ex.StackTrace);
        }
    }

    private static void LogAssembly(StreamWriter writer, Assembly assembly)
    {
        try
        {
            writer.WriteLine(@"- " + assembly.GetName());

            // Dynamic assemblies are listed by name only; their modules and resources are not
            // read.
            if (assembly.IsDynamic)
            {
                writer.WriteLine(@"  - [Dynamic]");
                return;
            }

            writer.WriteLine(@"  - Modules");
            foreach (var module in assembly.Modules)
            {
                writer.WriteLine(string.Format(@"    - {0}({1})", module.Name, module.ScopeName));
            }

            writer.WriteLine(@"  - Resources");
            foreach (var name in assembly.GetManifestResourceNames())
            {
                // Only resources ending in .sa3licx, .gclicx or .licenses, compared ignoring case,
                // have their contents dumped.
                if (name.EndsWith(@".sa3licx", StringComparison.OrdinalIgnoreCase)
                    || name.EndsWith(@".gclicx", StringComparison.OrdinalIgnoreCase)
                    || name.EndsWith(@".licenses", StringComparison.OrdinalIgnoreCase))
                {
                    writer.WriteLine(string.Format(@"    - {0}= {1}", name, GetResourceContent(assembly, name)));
                }
            }
        }
        catch (Exception ex)
        {
            writer.WriteLine(@"- Exception:" + ex.GetType());
            writer.WriteLine(ex.Message);
            writer.WriteLine(ex.StackTrace);
        }
    }
    /// <summary>
    /// Never throws: it returns [null] for a null assembly and [exception] when reading the name
    /// fails.
    /// </summary>
    private static string GetFullName(Assembly assembly)
    {
        if (assembly == null)
        {
            return @"[null]";
        }

        try
        {
            return assembly.GetName().ToString();
        }
        catch
        {
            return @"[exception]";
        }
    }
    /// <summary>
    /// Reads the whole resource into memory and returns it as Base64, or [null] when the resource
    /// is missing. Disposing the BinaryReader also disposes the stream.
    /// </summary>
    private static string GetResourceContent(Assembly assembly, string name)
    {
        Stream stream = assembly.GetManifestResourceStream(name);
        if (stream == null)
        {
            return @"[null]";
        }

        using (var reader = new BinaryReader(stream))
        {
            var bytes = reader.ReadBytes((int)stream.Length);
            return Convert.ToBase64String(bytes);
        }
    }

    #endregion
}
