/*
 * Looks up address data for a postal code through a factory resolved from the DI container and
 * reports any failure in an error dialog.
 */
using System;
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Utilities;

public static class PostalUtils
{
    /// <summary>
    /// 郵便番号から住所データベースに検索し、一致するところを返します。
    /// </summary>
    public static void ProcessPostal(
        InfoInterface info,
        string postalCode, string prefecture, string city, string address1, string address2)
    {
        try
        {
            // The factory is resolved on each call, so a missing registration surfaces here and is
            // caught below.
            var postalHelperFactory = ContainerLocator.Container.Resolve<IPostalHelperFactory>();

            // The result of Create is discarded.
            postalHelperFactory.Create(info, postalCode, prefecture, city, address1, address2);
        }
        catch (Exception e)
        {
            // Every exception, including resolution failures, is shown with its full text.
            MessageEx.ShowErrorDialog("エラーが発生しました。", e.ToString());
        }
    }
}
