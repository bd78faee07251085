/*
 * Contract exposing the loaded license, this machine's device ID and license loading.
 */
namespace Prisarix.Validation
{
    public interface IValidationMain
    {
        LicenseItem LicenseItem { get; set; }
        string DeviceId { get; }
        void LoadLicense(bool isLocalOnlyLicenseRegistration = false);
    }
}
