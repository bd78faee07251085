using System;
using System.IO;
using System.Security.Cryptography;
using Prisarix.Validation;
using Xunit;

namespace Prisarix.Tests.Validation;

/// <summary>
/// Licence loading: without a licence of the vendor the trial limits apply, and a licence key
/// file that is missing or not the vendor's is refused.
/// </summary>
public class ValidationUtilsTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "prisarix-licence-" + Guid.NewGuid().ToString("N"));

    public ValidationUtilsTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void LoadingWithoutAStoredLicenceGivesTheTrialLimits()
    {
        if (OperatingSystem.IsWindows()) return; // the registry of the machine may hold a licence

        var licenseItem = new ValidationUtils().LoadLicense(isLocalOnlyLicenseRegistration: true);

        Assert.False(licenseItem.IsValidLicense);
        Assert.False(licenseItem.IsRegistered);
        Assert.False(licenseItem.IsExpired);
        Assert.Equal(2, licenseItem.Quantity);
        Assert.Equal(500, licenseItem.MaximumNumber);
    }

    [Fact]
    public void SavingAMissingLicenceFileIsRefused()
    {
        Assert.Throws<FileNotFoundException>(() => new ValidationUtils().SaveLicense(Path.Combine(_folder, "PrisarixLicenseKey.enc")));
    }

    [Fact]
    public void SavingAFileThatIsNoLicenceIsRefused()
    {
        var path = Path.Combine(_folder, "PrisarixLicenseKey.enc");
        File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(256));

        var exception = Assert.Throws<Exception>(() => new ValidationUtils().SaveLicense(path));
        Assert.Equal("ライセンスキーが不正です。", exception.Message);
    }
}
