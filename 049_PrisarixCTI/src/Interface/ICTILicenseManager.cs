/*
 * Contract for license state exposed to bindings: the loaded LicenseItem, the licensed flag and
 * count, the received count, the validation date and an unlicensed limit, all refreshed by
 * CheckLicense.
 */
using System.ComponentModel;
using Prisarix.Validation;

namespace Prisarix.CTI.Interface
{
    public interface ICTILicenseManager : INotifyPropertyChanged
    {
        LicenseItem LicenseItem { get; set; }

        int CountReceived { get; set; }
        public string ValidationDateString { get; set; }
        bool IsLicensed { get; set; }
        int LicensedCount { get; set; }

        public int unLicensedMaxCount { get; }

        void CheckLicense();
    }
}
