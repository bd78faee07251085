/*
 * Validates a type's license without the caller using LicenseManager directly. Callers allowed by
 * AssemblyAllowListAttribute pass at once and get no license. Types whose provider attribute is
 * SA3LicenseProvider go through LicenseManager.Validate. All other types get a license built
 * directly from the ProductInfoBase products, with the design or runtime path chosen from
 * LicenseManager.UsageMode.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SA3
{
    internal static class LicenseHelper
    {
        /// <summary>
        /// run-time or design-time “全局”授权验证工具
        /// 使用SA3LicenseProvider进行许可验证
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool Validate(Type type, object instance = null)
        {
            SA3License license;
            return Validate(type, instance, out license);
        }

        /// <summary>
        /// 需要根据Feature进行授权验证
        /// </summary>
        /// <param name="type"></param>
        /// <param name="instance"></param>
        /// <param name="license"></param>
        /// <returns></returns>
        public static bool Validate(Type type, object instance, out SA3License license)
        {
            // Stays null when the caller is allowed, so callers must check the return value before
            // using the license.
            license = null;

            if (AssemblyAllowListAttribute.IsCallerAllowed())
            {
                return true;
            }

            string feature = GetFeature();
            var providerAttribute = type.GetCustomAttributes(
                typeof(LicenseProviderAttribute), inherit: true).FirstOrDefault() as LicenseProviderAttribute;

            if (providerAttribute == null || providerAttribute.LicenseProvider != typeof(SA3LicenseProvider))
            {
                var products = ProductInfoBase.GetProducts();
                // GetFeature returns an empty string, never null, so only missing or empty
                // products give a null license here.
                license = feature == null ||
                          products == null ||
                          products.Length == 0 ? null :
                          (IsDesignTime ? LicenseResolver.CreateDesignTimeLicenseForProducts(feature, products)
                                        : LicenseResolver.CreateRunTimeLicenseForProducts(feature, products));

                // IsInTest is always false, so any license that is not Activated, a null one
                // included, throws a LicenseException naming the product.
                if (!IsInTest)
                {
                    if (license?.State != ActivationState.Activated)
                        throw new LicenseException(type, instance, license?.ProductName + " License Not Found.");
                }
            }
            else
            {
                // With GetFeature returning an empty string, that string is passed as the
                // instance, and the provider reads it as no feature.
                license = LicenseManager.Validate(type, (feature == null ? instance : feature)) as SA3License;
            }

            // Only Activated counts as valid here. Expired returns false, unlike the provider's
            // own invalid check.
            return license.State == ActivationState.Activated;
        }
        /// <summary>
        /// 获取run-time许可证
        /// </summary>
        /// <returns></returns>
        public static SA3License GetRunTimeLicense()
        {
            return LicenseResolver.CreateRunTimeLicenseForProducts(GetFeature(), ProductInfoBase.GetProducts());
        }
        /// <summary>
        /// 获取design-time许可证
        /// </summary>
        /// <returns></returns>
        public static SA3License GetDesignTimeLicense()
        {
            return LicenseResolver.CreateDesignTimeLicenseForProducts(GetFeature(), ProductInfoBase.GetProducts());
        }

        public static string GetFeature()
        {
            return string.Empty;
        }

        public static bool IsInTest
        {
            get { return false; }
        }

        public static bool IsDesignTime
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            }
        }
    }
}
