using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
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

    [Fact]
    public void SavingAPlainTextLicenceIsRefused()
    {
        var path = Path.Combine(_folder, "PrisarixLicenseKey.enc");
        File.WriteAllText(path, "{\"UserName\":\"x\",\"Expiration\":\"2099-12-31T00:00:00\",\"Quantity\":99,\"MaximumNumber\":999999}");

        Assert.Throws<Exception>(() => new ValidationUtils().SaveLicense(path));
    }

    [Fact]
    public void SavingALicenceEncryptedWithAnotherPasswordIsRefused()
    {
        var path = Path.Combine(_folder, "PrisarixLicenseKey.enc");
        File.WriteAllBytes(path, Encrypt("_{\"UserName\":\"x\",\"Expiration\":\"2099-12-31T00:00:00\",\"Quantity\":99,\"MaximumNumber\":999999}", "not the vendor's"));

        Assert.Throws<Exception>(() => new ValidationUtils().SaveLicense(path));
    }

    /// <summary>
    /// The layout AESUtils.FileDecrypt reads: salt, IV, then AES-CBC of deflated UTF-8 text.
    /// </summary>
    private static byte[] Encrypt(string text, string password)
    {
        var salt = RandomNumberGenerator.GetBytes(16);
        using var aes = Aes.Create();
        aes.KeySize = 128;
        aes.GenerateIV();
#pragma warning disable SYSLIB0041
        aes.Key = new Rfc2898DeriveBytes(password, salt).GetBytes(16);
#pragma warning restore SYSLIB0041
        using var output = new MemoryStream();
        output.Write(salt);
        output.Write(aes.IV);
        using (var crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write, leaveOpen: true))
        using (var deflate = new DeflateStream(crypto, CompressionMode.Compress))
        {
            deflate.Write(Encoding.UTF8.GetBytes(text));
        }
        return output.ToArray();
    }
}
