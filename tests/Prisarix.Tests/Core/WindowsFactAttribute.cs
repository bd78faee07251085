using System;
using Xunit;

namespace Prisarix.Tests.Core;

/// <summary>
/// Building the EF Core model of PrisarixEntities reflects over every entity member, and a few
/// of them have WPF types (Total's TotalProperty, ReportItem's ImageSource, the jsonb setting
/// objects). The WPF assemblies load only on Windows, so these tests run there and are skipped
/// elsewhere.
/// </summary>
public sealed class WindowsFactAttribute : FactAttribute
{
    public WindowsFactAttribute()
    {
        if (!OperatingSystem.IsWindows())
        {
            Skip = "The context's model needs the WPF assemblies, which load only on Windows.";
        }
    }
}
