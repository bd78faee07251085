/*
 * Holds one license's state: validity, registration and expiry flags, quantity and device-count
 * comparisons, registered and maximum counts, the owner's name and email, and the expiry date.
 * Each property setter routes through the inherited SetField rather than assigning its field
 * directly. The copy constructor carries values across one by one through those same setters.
 */
using Prisarix.Core;
using System;

namespace Prisarix.Validation
{
    public class LicenseItem : NotifyBase
    {
        private bool _isValidLicense = false;
        public bool IsValidLicense
        {
            get => _isValidLicense;
            set => SetField(ref _isValidLicense, value);
        }

        private bool _isRegistered = false;
        public bool IsRegistered
        {
            get => _isRegistered;
            set => SetField(ref _isRegistered, value);
        }

        private bool _isExpired = false;
        public bool IsExpired
        {
            get => _isExpired;
            set => SetField(ref _isExpired, value);
        }

        /// <summary>
        /// Greater-or-equal and strictly-greater quantity results are kept as two separate flags;
        /// nothing in this class derives either, so callers must set them.
        /// </summary>
        private bool _isGreaterThanOrEqualToQuantity = false;
        public bool IsGreaterThanOrEqualToQuantity
        {
            get => _isGreaterThanOrEqualToQuantity;
            set => SetField(ref _isGreaterThanOrEqualToQuantity, value);
        }

        private bool _isGreaterThanToQuantity = false;
        public bool IsGreaterThanToQuantity
        {
            get => _isGreaterThanToQuantity;
            set => SetField(ref _isGreaterThanToQuantity, value);
        }

        /// <summary>
        /// Plain counts with no range checks here; IsOverMaximumNumber is not recomputed when
        /// RegisteredNumber or MaximumNumber changes.
        /// </summary>
        private int _registeredNumber = 0;
        public int RegisteredNumber
        {
            get => _registeredNumber;
            set => SetField(ref _registeredNumber, value);
        }

        private bool _isOverMaximumNumber = false;
        public bool IsOverMaximumNumber
        {
            get => _isOverMaximumNumber;
            set => SetField(ref _isOverMaximumNumber, value);
        }

        private bool _isPCRegistered = false;
        public bool IsPCRegistered
        {
            get => _isPCRegistered;
            set => SetField(ref _isPCRegistered, value);
        }

        /// <summary>
        /// Strings start empty rather than null, so readers need no null check unless null is later
        /// assigned.
        /// </summary>
        private string _userName = "";
        public string UserName
        {
            get => _userName;
            set => SetField(ref _userName, value);
        }

        /// <summary>
        /// Starts as default(DateTime) until a value is assigned; there is no separate state that
        /// marks a missing expiry.
        /// </summary>
        private DateTime _expiration;
        public DateTime Expiration
        {
            get => _expiration;
            set => SetField(ref _expiration, value);
        }

        private string _email = "";
        public string Email
        {
            get => _email;
            set => SetField(ref _email, value);
        }

        private int _quantity = 0;
        public int Quantity
        {
            get => _quantity;
            set => SetField(ref _quantity, value);
        }

        private int _maximumNumber = 0;
        public int MaximumNumber
        {
            get => _maximumNumber;
            set => SetField(ref _maximumNumber, value);
        }

        /// <summary>
        /// Yields a license with all flags false, all counts zero and empty strings.
        /// </summary>
        public LicenseItem() { }

        /// <summary>
        /// Copies all 13 properties of source through their setters, so each assignment also passes
        /// through SetField; a null source throws NullReferenceException on the first read.
        /// </summary>
        public LicenseItem(LicenseItem source)
        {
            IsValidLicense = source.IsValidLicense;
            IsRegistered = source.IsRegistered;
            IsExpired = source.IsExpired;
            IsGreaterThanOrEqualToQuantity = source.IsGreaterThanOrEqualToQuantity;
            IsGreaterThanToQuantity = source.IsGreaterThanToQuantity;
            RegisteredNumber = source.RegisteredNumber;
            IsOverMaximumNumber = source.IsOverMaximumNumber;
            IsPCRegistered = source.IsPCRegistered;
            UserName = source.UserName;
            Expiration = source.Expiration;
            Email = source.Email;
            Quantity = source.Quantity;
            MaximumNumber = source.MaximumNumber;
        }
    }
}
