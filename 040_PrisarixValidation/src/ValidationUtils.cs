using Microsoft.Win32;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using DryIoc;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Prisarix.Validation
{
    /// <summary>
    /// ライセンスチェックのUtilsクラス
    /// The licence key file is kept in the registry of the current user. Its content is decrypted by
    /// AESUtils into a JSON text (UserName, Email, Expiration, Quantity, MaximumNumber). The PCs
    /// that use a licence are counted in the Registrations table, one row per device id.
    /// Without a readable licence the trial limits apply.
    /// </summary>
    public class ValidationUtils
    {
        /// <summary>
        /// PC登録解除から、ライセンスキーを登録できない日数
        /// </summary>
        public const int REMOVEDAYS = 1;

        /// <summary>
        /// 試用版で利用できるPCの台数
        /// </summary>
        private const int TRIALQUANTITY = 2;

        /// <summary>
        /// 試用版の最大レコード数
        /// </summary>
        private const int TRIALMAXIMUMNUMBER = 500;

        private const string RegistryKeyPath = @"Software\Prisarix\License";
        private const string LicenseKeyName = "LicenseKey";
        private const string RemoveDateTimeName = "RemoveDateTime";

        /// <summary>
        /// The password of the vendor's licence files is not part of this source. While it is
        /// empty, no licence file is accepted and the trial limits apply.
        /// </summary>
        private static readonly string LicensePassword = "";

        /// <summary>
        /// ライセンスを読込みます。
        /// With a local-only registration the database is not read, so the record count is not checked.
        /// </summary>
        public LicenseItem LoadLicense(bool isLocalOnlyLicenseRegistration = false)
        {
            var licenseItem = ReadLicense(GetLicenseOnRegistry());

            if (!isLocalOnlyLicenseRegistration)
            {
                using var context = new PrisarixEntities();
                licenseItem.IsOverMaximumNumber = !licenseItem.IsValidLicense && context.Bases.Count() > licenseItem.MaximumNumber;
            }

            return licenseItem;
        }

        /// <summary>
        /// ライセンスキーのファイルを読み、このPCのレジストリに保存します。
        /// A file that does not decrypt to a licence is refused and nothing is stored.
        /// </summary>
        public void SaveLicense(string filePath)
        {
            var keyBytes = File.ReadAllBytes(filePath);

            if (!ReadLicense(keyBytes).IsValidLicense)
            {
                throw new Exception("ライセンスキーが不正です。");
            }

            using var key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath);
            key.SetValue(LicenseKeyName, keyBytes, RegistryValueKind.Binary);
        }

        /// <summary>
        /// ライセンスキーの内容から、LicenseItemを作成します。
        /// Missing, unreadable or foreign content gives the trial licence.
        /// </summary>
        private LicenseItem ReadLicense(byte[] keyBytes)
        {
            var trial = new LicenseItem
            {
                UserName = "未登録",
                Quantity = TRIALQUANTITY,
                MaximumNumber = TRIALMAXIMUMNUMBER,
            };

            if (keyBytes == null || keyBytes.Length == 0 || string.IsNullOrEmpty(LicensePassword))
            {
                return trial;
            }

            LicenseItem source;
            try
            {
                source = JsonSerializer.Deserialize<LicenseItem>(AESUtils.FileDecrypt(keyBytes, LicensePassword));
            }
            catch (Exception)
            {
                return trial;
            }

            if (source == null)
            {
                return trial;
            }

            return new LicenseItem
            {
                IsValidLicense = true,
                IsRegistered = true,
                IsExpired = source.Expiration < DateTime.Now,
                UserName = source.UserName,
                Email = source.Email,
                Expiration = source.Expiration,
                Quantity = source.Quantity,
                MaximumNumber = source.MaximumNumber,
            };
        }

        /// <summary>
        /// 台数をチェックし、このPCが未登録なら登録し、登録済みなら最終ログインを更新します。
        /// A PC that is not registered yet is added only while the registered PCs are fewer than
        /// the licence's quantity; otherwise it counts as one PC too many.
        /// </summary>
        public void CheckQuantityAndSetDeviceIdOrChangeLastLogin(string deviceId, ref LicenseItem licenseItem)
        {
            using var context = new PrisarixEntities();

            var registration = context.Registrations.FirstOrDefault(x => x.Name == deviceId);
            var registeredNumber = context.Registrations.Count();

            if (registration != null)
            {
                registration.LastLogin = DateTime.Now;
                licenseItem.IsPCRegistered = true;
                licenseItem.IsGreaterThanToQuantity = registeredNumber > licenseItem.Quantity;
            }
            else if (registeredNumber < licenseItem.Quantity)
            {
                context.Registrations.Add(new Registration { Name = deviceId, LastLogin = DateTime.Now });
                registeredNumber++;
                licenseItem.IsPCRegistered = true;
                licenseItem.IsGreaterThanToQuantity = false;
            }
            else
            {
                licenseItem.IsPCRegistered = false;
                licenseItem.IsGreaterThanToQuantity = true;
            }

            context.SaveChanges();

            licenseItem.RegisteredNumber = registeredNumber;
            licenseItem.IsGreaterThanOrEqualToQuantity = registeredNumber >= licenseItem.Quantity;
        }

        /// <summary>
        /// ライセンスに合わせて、アカウントを閲覧のみにします。
        /// An expired licence, or a trial over its record limit, can only be viewed.
        /// </summary>
        public void SetAccountSecretablesOnLicense(LicenseItem licenseItem)
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            accountMain.IsViewOnly = licenseItem.IsExpired || licenseItem.IsOverMaximumNumber;
        }

        /// <summary>
        /// 前のPC登録解除から、REMOVEDAYS日を過ぎていれば、ライセンスキーを保存できます。
        /// </summary>
        public bool IsOKSaveLicenseOnCheckingRemoveDateTime()
        {
            using var key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath);

            if (key?.GetValue(RemoveDateTimeName) is not string removeDateTime
                || !DateTime.TryParse(removeDateTime, out var removed))
            {
                return true;
            }

            return DateTime.Now >= removed.AddDays(REMOVEDAYS);
        }

        /// <summary>
        /// レジストリ上のライセンスキーを削除し、解除日時を記録します。
        /// </summary>
        public void RemoveLicenseOnRegistry()
        {
            using var key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath);
            key.DeleteValue(LicenseKeyName, false);
            key.SetValue(RemoveDateTimeName, DateTime.Now.ToString("o"));
        }

        /// <summary>
        /// データベース上の、このPCの登録を削除します。
        /// </summary>
        public void RemoveRegistrationOnDatabase(string deviceId)
        {
            using var context = new PrisarixEntities();
            context.Registrations.RemoveRange(context.Registrations.Where(x => x.Name == deviceId));
            context.SaveChanges();
        }

        /// <summary>
        /// データベース上のPC登録を全て削除します。
        /// </summary>
        public void RemoveRegistrationALLOnDatabase()
        {
            using var context = new PrisarixEntities();
            context.Registrations.RemoveRange(context.Registrations);
            context.SaveChanges();
        }

        /// <summary>
        /// The registry exists on Windows only; elsewhere no licence is stored.
        /// </summary>
        private static byte[] GetLicenseOnRegistry()
        {
            if (!OperatingSystem.IsWindows())
            {
                return null;
            }

            using var key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath);
            return key?.GetValue(LicenseKeyName) as byte[];
        }
    }
}
