using System;
using System.Diagnostics;
using System.Threading;
using DryIoc;
using JapanPostApi;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.PostalCode;
using Prisarix.PostalCode.JapanPostAPIHelper;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.PostalCode;

/// <summary>
/// Postal code to address on a record's fields, as the detail window starts it: 017 PostalUtils,
/// the postal helper factory, PostalHelper and the Japan Post API helper, against the replacement
/// server on 127.0.0.1. The record and the helper's dialogs are of WPF types, so this runs on
/// Windows.
/// </summary>
[Collection("Core database")]
public sealed class PostalHelperTests : IDisposable
{
    private readonly JapanPostApiServer _server = new("prisarix", "key-1", new[]
    {
        new PostalAddress { ZipCode = "1000005", PrefName = "東京都", CityName = "千代田区", TownName = "丸の内" },
    });

    public void Dispose() => _server.Dispose();

    /// <summary>
    /// What the start registers (051's factories), with the replacement server's address handed in
    /// (the program's factory passes none and keeps the public service).
    /// </summary>
    private sealed class PostalHelperFactory : IPostalHelperFactory
    {
        public object Create(InfoInterface info, string postalCode, string prefecture, string city, string address1, string address2)
            => new PostalHelper(info, postalCode, prefecture, city, address1, address2);
    }

    private sealed class ApiHelperFactory(string baseUrl) : IJapanPostApiHelperFactory
    {
        public object Create(string clientId, string secretKey, string ipAddress)
            => new JapanPostApiHelper(clientId, secretKey, ipAddress, baseUrl);
    }

    [WindowsFact]
    public void A_postal_code_fills_in_the_empty_address_fields()
    {
        var userSettingMain = new UserSettingMain();
        var setting = userSettingMain.UserSetting;
        setting.PostalCodeToAddressType = PostalCodeToAddressTypes.JapanPostAPI;
        setting.AddressToPostalCodeType = AddressToPostalCodeTypes.JapanPostAPI;
        (setting.JPAPIClientId, setting.JPAPISecretKey, setting.JPAPIIPAddress) = ("prisarix", "key-1", "127.0.0.1");
        var container = new Container();
        container.RegisterInstance(userSettingMain);
        container.RegisterInstance<IPostalHelperFactory>(new PostalHelperFactory());
        container.RegisterInstance<IJapanPostApiHelperFactory>(new ApiHelperFactory(_server.BaseUrl));
        ContainerLocator.Container = container;
        var info = new InfoA { Text1 = "100-0005" };

        PostalUtils.ProcessPostal(info, "Text1", "Text2", "Text3", "Text4", "Text5");

        // The helper fills the fields in the background.
        var watch = Stopwatch.StartNew();
        while (string.IsNullOrEmpty(info.Text4) && watch.Elapsed < TimeSpan.FromSeconds(10))
        {
            Thread.Sleep(50);
        }
        Assert.Equal(("東京都", "千代田区", "丸の内"), (info.Text2, info.Text3, info.Text4));
    }
}
