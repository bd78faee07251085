/*
 * Loads the license through a ValidationUtils resolved from the container when the object is
 * built. It derives a Windows device ID from the processor ID and the motherboard serial. The
 * result is published through the LicenseItem property.
 */
using DeviceId;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using System.Text.Json;

namespace Prisarix.Validation
{
    public class ValidationMain : NotifyBase, IValidationMain
    {
        private readonly ValidationUtils _validationUtils = ContainerLocator.Container.Resolve<ValidationUtils>();
        private LicenseItem _licenseItem;
        public LicenseItem LicenseItem
        {
            get => _licenseItem;
            set => SetField(ref _licenseItem, value);
        }

        public string DeviceId { get; }

        public ValidationMain()
        {
            DeviceId = new DeviceIdBuilder()
                .OnWindows(windows => windows
                    .AddProcessorId()
                    .AddMotherboardSerialNumber()
                ).ToString();
        }

        public void LoadLicense(bool isLocalOnlyLicenseRegistration = false)
        {
            LicenseItem licenseItem = _validationUtils.LoadLicense(isLocalOnlyLicenseRegistration);

            // When isLocalOnlyLicenseRegistration is true, both the quantity/device step and the
            // account step are skipped, so the license is published exactly as loaded.
            if (!isLocalOnlyLicenseRegistration)
                _validationUtils.CheckQuantityAndSetDeviceIdOrChangeLastLogin(DeviceId, ref licenseItem);

            // Assigned before the account step, which receives this published object; the ref call
            // above may already have replaced licenseItem.
            LicenseItem = licenseItem;

            if (!isLocalOnlyLicenseRegistration)
                _validationUtils.SetAccountSecretablesOnLicense(LicenseItem);
        }
    }
}
