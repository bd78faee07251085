/*
 * Wraps the license entries found for one request and exposes the preferred entry.
 * AddComponentLicenses is called once per product and appends that product's entries. When the
 * product's first entry sorts before the current choice under LicenseInfo.Compare, that entry
 * becomes current and its product is recorded. Key, state, edition and trial all read from the
 * current entry and fall back to empty, Unknown or false when none was found.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SA3
{
    internal sealed class SA3License : License
    {
        // Internal property


        internal bool IsRuntime
        {
            get
            {
                return isRuntime;
            }
        }

        internal string Feature
        {
            get
            {
                return feature;
            }
        }

        internal LicenseProduct Product
        {
            get
            {
                return currentProduct;
            }
        }

        internal string ProductName
        {
            get
            {
                // Reads from the chosen product, which stays the constructor's product until
                // another product supplies a better license.
                return (Product.ProductName ?? string.Empty);
            }
        }

        internal LicenseInfo CurrentInnerLicense
        {
            get
            {
                return currentLicense;
            }
        }

        internal string Edition
        {
            get
            {
                if (currentLicense != null)
                {
                    return currentLicense.Edition;
                }

                return string.Empty;
            }
        }

        public override string LicenseKey
        {
            get
            {
                if (currentLicense != null)
                {
                    return currentLicense.LicenseKey;
                }

                return string.Empty;
            }
        }

        internal ActivationState State
        {
            get
            {
                if (currentLicense != null)
                {
                    return currentLicense.State;
                }

                return ActivationState.Unknown;
            }
        }

        internal bool Trial
        {
            get
            {
                return currentLicense != null ? currentLicense.Trial : false;
            }
        }

        internal IEnumerable<LicenseInfo> AllInnerLicenses
        {
            get
            {
                return licenses;
            }
        }

        // Internal Methods
        ////////////////////////////////////////////////////////////////////////////

        internal SA3License(bool isRuntime, string feature, LicenseProduct product)
        {
            this.isRuntime = isRuntime;
            this.feature = feature;

            this.currentProduct = product;
        }

        internal void AddComponentLicenses(IEnumerable<LicenseInfo> licenses, LicenseProduct product)
        {
            // An empty sequence leaves the current choice and product untouched.
            if (!licenses.Any())
            {
                return;
            }

            this.licenses.AddRange(licenses);
            // Only the first entry of each batch is compared, so callers pass sequences sorted
            // best first. The comparison is strict, so a tie keeps the earlier product.
            var first = licenses.First();
            if (currentLicense == null || LicenseInfo.Compare(first, currentLicense) < 0)
            {
                currentLicense = first;
                this.currentProduct = product;
            }
        }
        
        public override void Dispose()
        {
            // nothing to dispose
        }

        // Private Fields
        ////////////////////////////////////////////////////////////////////////////
        private bool isRuntime;
        private string feature;
        /// <summary>
        /// Holds every entry added across all products, including those that were not chosen.
        /// </summary>
        private List<LicenseInfo> licenses = new List<LicenseInfo>();
        private LicenseProduct currentProduct;
        private LicenseInfo currentLicense;
    }
}
