// Stand-in for the SA3 licence model of C1.WPF.Core (ActivationState, ProductDescriptor,
// SA3ComponentLicense and its run-time and design-time kinds): the members that src/SA3 reads.
// These classes only carry values; nothing here creates a licence or marks one valid.
using System;
using System.Collections.Generic;

namespace SA3
{
    /// <summary>
    /// State of an activated licence. Only Valid counts as licensed.
    /// </summary>
    internal enum ActivationState
    {
        None,
        Invalid,
        Expired,
        GracePeriod,
        Valid
    }

    /// <summary>
    /// A product that a licence may be for.
    /// </summary>
    internal abstract class ProductDescriptor
    {
        public abstract string ProductName { get; }
        public abstract string Code { get; }
        public abstract Guid Guid { get; }
        public abstract Version Version { get; }

        /// <summary>
        /// Whether a licence of this product's code also fits this product's version. A product
        /// kind without its own rule accepts none.
        /// </summary>
        public virtual bool Accepts(SA3ComponentLicense license)
        {
            return false;
        }
    }

    /// <summary>
    /// Values of one unpacked licence record.
    /// </summary>
    internal sealed class LicenseData
    {
        public Guid ProductId { get; set; }
        public string DisplayName { get; set; } = string.Empty;
        public string Edition { get; set; } = string.Empty;
        public ActivationState State { get; set; }
        public bool Trial { get; set; }
        public Version Version { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset ExpiredDate { get; set; }
        public List<string> Features { get; set; } = new List<string>();
        public string LocalUsage { get; set; } = string.Empty;
        public bool AllowPlugIn { get; set; }
    }

    /// <summary>
    /// One licence of a product, read from the activation store or from a licence resource.
    /// </summary>
    internal abstract class SA3ComponentLicense
    {
        protected SA3ComponentLicense(LicenseData data, string nativeData)
        {
            Data = data ?? throw new ArgumentNullException(nameof(data));
            NativeData = nativeData;
        }

        protected LicenseData Data { get; }

        public string NativeData { get; }
        public Guid ProductId => Data.ProductId;
        public string DisplayName => Data.DisplayName;
        public string Edition => Data.Edition;
        public bool Trial => Data.Trial;
        public Version Version => Data.Version;
        public DateTimeOffset ExpiredDate => Data.ExpiredDate;
        public IList<string> Features => Data.Features;
        public string LocalUsage => Data.LocalUsage;
        public bool AllowPlugIn => Data.AllowPlugIn;

        /// <summary>
        /// The stored state, or Expired once the expiry date has passed.
        /// </summary>
        public ActivationState State =>
            Data.State == ActivationState.Valid && ExpiredDate < DateTimeOffset.UtcNow ? ActivationState.Expired : Data.State;

        /// <summary>
        /// Whole days until expiry, never below 0.
        /// </summary>
        public int LeftDays => Math.Max(0, (int)Math.Ceiling((ExpiredDate - DateTimeOffset.UtcNow).TotalDays));

        /// <summary>
        /// Orders licences best first: by state (Valid, GracePeriod, Expired, Invalid, None), then
        /// full before trial, then the later expiry.
        /// </summary>
        public static int Compare(SA3ComponentLicense x, SA3ComponentLicense y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return 1;
            if (y == null)
                return -1;
            int c = y.State.CompareTo(x.State);
            if (c != 0)
                return c;
            c = x.Trial.CompareTo(y.Trial);
            if (c != 0)
                return c;
            return y.ExpiredDate.CompareTo(x.ExpiredDate);
        }
    }

    /// <summary>
    /// A licence read at run time from a licence resource or the licence context.
    /// </summary>
    internal sealed class SA3RunTimeLicense : SA3ComponentLicense
    {
        public SA3RunTimeLicense(LicenseData data, string nativeData, DateTimeOffset buildDate, string buildMachine)
            : base(data, nativeData)
        {
            BuildDate = buildDate;
            BuildMachine = buildMachine;
        }

        public DateTimeOffset BuildDate { get; }

        public string BuildMachine { get; }
    }

    /// <summary>
    /// A licence read at design time from this machine's activation store.
    /// </summary>
    internal sealed class SA3DesignTimeLicense : SA3ComponentLicense
    {
        public SA3DesignTimeLicense(LicenseData data, string nativeData)
            : base(data, nativeData)
        {
        }
    }

    /// <summary>
    /// A product's entry in the activation store: its stored data and its licences.
    /// </summary>
    internal sealed class Product
    {
        public Product(ProductData data, List<SA3ComponentLicense> licenses)
        {
            Data = data;
            Licenses = licenses;
        }

        public ProductData Data { get; }

        public List<SA3ComponentLicense> Licenses { get; }
    }

    internal sealed class ProductData
    {
        public string NativeData { get; set; } = string.Empty;
    }

    /// <summary>
    /// Identity of this machine's activation, written with a design-time licence.
    /// </summary>
    internal sealed class InstanceData
    {
        public Guid InstanceID { get; set; }
        public string InstanceName { get; set; } = string.Empty;
    }
}
