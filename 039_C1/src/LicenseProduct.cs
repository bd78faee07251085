using System;

internal abstract class LicenseProduct
{
    /// <summary>
    /// 获取产品名称
    /// </summary>
    public abstract string ProductName { get; }
    /// <summary>
    /// 获取产品键
    /// </summary>
    public abstract string ProductKey { get; }
    /// <summary>
    /// 获取产品ID
    /// </summary>
    public abstract Guid ProductGuid { get; }
    /// <summary>
    /// 获取版本号
    /// </summary>
    public abstract Version ProductVersion { get; }
    /// <summary>
    /// 判断传入许可证的版本与使用的Product是否匹配
    /// </summary>
    /// <param name="license"></param>
    /// <returns></returns>
    public virtual bool MatchesLicense(LicenseInfo license)
    {
        // A license with a framework version of 0 matches any product version; otherwise the
        // packed versions must be equal.
        if (LicenseHelper2.PackVersion(license.FrameworkVersion) == 0ul ||
            LicenseHelper2.PackVersion(license.FrameworkVersion) == LicenseHelper2.PackVersion(ProductVersion))
        {
            return true;
        }

        return false;
    }
}
