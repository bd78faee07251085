/*
 * Runs the postal code lookups of JapanPostApiHelper against a local JapanPostApiServer. The
 * server holds a fixed client id, a secret key and three addresses. xUnit creates a new instance
 * for each test, so every test gets its own server and token count, and Dispose shuts that server
 * down afterwards. TokensIssued shows whether the helper reused its token or asked for a new one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using JapanPostApi;
using Prisarix.PostalCode.JapanPostAPIHelper;
using Xunit;

namespace Prisarix.Tests.PostalCode;

/// <summary>
/// The postal code lookups of the Japan Post web API, through the helper that PostalHelper uses,
/// against the replacement server on 127.0.0.1.
/// </summary>
public sealed class JapanPostApiTests : IDisposable
{
    private const string ClientId = "prisarix";
    private const string SecretKey = "key-1";

    /// <summary>
    /// The second record has an empty town name and shares its prefecture and city with the first.
    /// The third record has no kana.
    /// </summary>
    private readonly JapanPostApiServer _server = new(ClientId, SecretKey, new[]
    {
        new PostalAddress { ZipCode = "1000005", PrefName = "東京都", PrefKana = "トウキョウト", CityName = "千代田区", CityKana = "チヨダク", TownName = "丸の内", TownKana = "マルノウチ" },
        new PostalAddress { ZipCode = "1000000", PrefName = "東京都", PrefKana = "トウキョウト", CityName = "千代田区", CityKana = "チヨダク", TownName = "" },
        new PostalAddress { ZipCode = "0600000", PrefName = "北海道", CityName = "札幌市中央区", TownName = "" },
    });

    public void Dispose() => _server.Dispose();

    private JapanPostApiHelper NewHelper(string secretKey = SecretKey)
    {
        // The helper is pointed at the local server's BaseUrl, and InitializeClient is called
        // before any lookup.
        var helper = new JapanPostApiHelper(ClientId, secretKey, "127.0.0.1", _server.BaseUrl);
        helper.InitializeClient();
        return helper;
    }

    [Fact]
    public async Task Search_code_gives_the_address_of_the_postal_code()
    {
        var result = await NewHelper().SearchCodeWithRetryAsync("1000005");

        var address = Assert.Single(result.addresses);
        Assert.Equal(("東京都", "千代田区", "丸の内"), (address.pref_name, address.city_name, address.town_name));
        // The kana of the three address parts, joined in order, must match the server's record.
        Assert.Equal("トウキョウトチヨダクマルノウチ", address.pref_kana + address.city_kana + address.town_kana);
        // A single lookup takes exactly one token.
        Assert.Equal(1, _server.TokensIssued);
    }

    [Fact]
    public async Task Address_zip_gives_the_town_code_and_the_city_code()
    {
        var result = await NewHelper().AddressZipWithRetryAsync("東京都", "千代田区", "丸の内1-9-1");

        // Both records of 東京都 千代田区 come back, in this order: the one with the town first, then the
        // one with an empty town.
        Assert.Equal(new[] { "1000005", "1000000" }, result.addresses.Select(x => x.zip_code));
    }

    [Fact]
    public async Task An_expired_token_is_replaced_and_the_lookup_retried()
    {
        var helper = NewHelper();
        await helper.SearchCodeWithRetryAsync("1000005");
        // Expiring the token the helper already holds makes the next lookup fail with that token.
        _server.ExpireTokens();

        var result = await helper.SearchCodeWithRetryAsync("0600000");

        Assert.Equal("札幌市中央区", Assert.Single(result.addresses).city_name);
        // A count of 2 shows the token was renewed once and the lookup was then retried.
        Assert.Equal(2, _server.TokensIssued);
    }

    [Fact]
    public async Task A_wrong_secret_key_fails_the_lookup()
    {
        await Assert.ThrowsAnyAsync<Exception>(() => NewHelper("wrong").SearchCodeWithRetryAsync("1000005"));
        // No token is issued with the wrong key, so the lookup fails before any address is
        // fetched.
        Assert.Equal(0, _server.TokensIssued);
    }
}
