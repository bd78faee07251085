/*
 * Supplies licenses to the component model's LicenseManager for a set of products that a subclass
 * names. GetLicense chooses runtime or design-time loading, and registered hosts count as design
 * time. It saves an activated or expired design-time license into the context so runtime can read
 * it later. It fires a one-time notification for licenses that are not activated or are trials. It
 * rejects invalid licenses by exiting at runtime or throwing at design time, and subclasses can
 * override each of these steps.
 */
using System;
using System.ComponentModel;
using System.Linq;
using SA3;

internal abstract class ProductLicenseProvider : LicenseProvider
{
    /// <summary>
    /// Static, so only the first provider, feature and license to need revalidation in the process
    /// produce a notification.
    /// </summary>
    private static LicenseStateNotifier _notifier;

    #region 虚属性

    public abstract LicenseProduct[] Products { get; }

    #endregion

    #region 功能函数

    /// <summary>
    /// 获取许可证。
    /// </summary>
    /// <param name="context">许可证上下文。</param>
    /// <param name="type">类类型。</param>
    /// <param name="instance">类实例。</param>
    /// <param name="allowExceptions">是否允许异常。</param>
    /// <returns></returns>
    public sealed override License GetLicense(
        LicenseContext context, Type type, object instance, bool allowExceptions)
    {
        // The feature comes from the instance only when the instance is a string; anything else
        // means no feature.
        string feature = instance as string ?? string.Empty;
        bool isRuntime = context.UsageMode == LicenseUsageMode.Runtime;
        // Registered hosts and the SA3LicenseMode variable turn runtime into design-time loading,
        // but the save step below still follows the context's own usage mode.
        if (isRuntime && LicenseResolver.IsDesignModeEnabled())
        {
            isRuntime = false;
        }

        SA3License license;

        try
        {
            license = isRuntime ? LoadRuntimeLicense(feature) : LoadDesignTimeLicense(feature);
        }
        catch (Exception ex)
        {
            // With allowExceptions, IO and access errors are rethrown as new exceptions of the
            // same type without the original message, and other errors are rethrown. Without it,
            // an empty license for the first product, with state Unknown, is used instead.
            if (allowExceptions)
            {
                if (ex is System.IO.IOException)
                {
                    throw new System.IO.IOException();
                }
                if (ex is System.UnauthorizedAccessException)
                {
                    throw new System.UnauthorizedAccessException();
                }

                throw ex;
            }

            license = new SA3License(isRuntime, feature, this.Products.First());
        }

        // Saving into the context lets a later runtime lookup for the same feature, product and
        // version load this license through LicenseResolver.
        if (context.UsageMode == LicenseUsageMode.Designtime)
        {
            SaveDesignTimeLicense(context, feature, license);
        }

        if (NeedsRevalidation(feature, license))
        {
            EnsureNotifier(feature, license);
        }

        // Invalid means neither Activated nor Expired, so expired licenses pass. With
        // allowExceptions false, an invalid license is returned to the caller unchanged.
        if (allowExceptions && IsLicenseInvalid(feature, license))
        {
            if (isRuntime)
            {
                ExitApplication(feature, license);
            }
            else
            {
                throw new LicenseException(type);
            }
        }

        return license;
    }

    /// <summary>
    /// 获取设计时授权
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    protected virtual SA3License LoadDesignTimeLicense(string feature)
    {
        return LicenseResolver.CreateDesignTimeLicenseForProducts(feature, Products);
    }
    /// <summary>
    /// 获取运行时授权
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    protected virtual SA3License LoadRuntimeLicense(string feature)
    {
        return LicenseResolver.CreateRunTimeLicenseForProducts(feature, Products);
    }

    /// <summary>
    /// 若在设计时进行了激活，则保存设计时许可证
    /// </summary>
    /// <param name="context"></param>
    /// <param name="feature"></param>
    /// <param name="license"></param>
    protected virtual void SaveDesignTimeLicense(LicenseContext context, string feature, SA3License license)
    {
        // Only an ActivatedLicense in the Activated or Expired state is saved. It is saved under
        // the product that supplied it, not always under the first product.
        if (license.CurrentInnerLicense != null)
        {
            var rawLicense = license.CurrentInnerLicense as ActivatedLicense;
            if (rawLicense != null)
            {
                if (rawLicense.State == ActivationState.Activated || rawLicense.State == ActivationState.Expired)
                {
                    LicenseResolver.SaveLicenseKey(context, feature, license.Product, rawLicense);
                }
            }
        }
    }

    /// <summary>
    /// 确保已创建授权状态通知器
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="license"></param>
    public virtual void EnsureNotifier(string feature, SA3License license)
    {
        // Not synchronised. Creating the notifier calls OnLicenseValidated once, from its
        // constructor.
        if (_notifier == null)
        {
            _notifier = new LicenseStateNotifier(this, feature, license);
        }
    }
    /// <summary>
    /// 是否需要通知授权状态
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="license"></param>
    /// <returns></returns>
    protected virtual bool NeedsRevalidation(string feature, SA3License license)
    {
        // True for any state other than Activated, and also for activated trials.
        return license.State != ActivationState.Activated || license.Trial;
    }
    /// <summary>
    /// 通知授权状态时调用
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="license"></param>
    protected virtual void OnLicenseValidated(string feature, SA3License license)
    {
    }
    /// <summary>
    /// 未授权时是否应引发异常
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="license"></param>
    /// <returns></returns>
    protected virtual bool IsLicenseInvalid(string feature, SA3License license)
    {
        return license.State != ActivationState.Activated &&
               license.State != ActivationState.Expired;
    }

    /// <summary>
    /// Ends the process with exit code zero.
    /// </summary>
    protected virtual void ExitApplication(string feature, SA3License license)
    {
        Environment.Exit(0);
    }

    #endregion

    private class LicenseStateNotifier
    {
        public LicenseStateNotifier(ProductLicenseProvider provider, string feature, SA3License license)
        {
            provider.OnLicenseValidated(feature, license);
        }
    }
}
