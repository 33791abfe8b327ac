/*
 * Checks the mock platform managers used in place of store and social services. The product shop
 * loads a catalogue and answers purchases, the social manager handles login, friends and
 * achievements, and a DateTime helper reads UTC seconds.
 */
using System.Collections.Generic;
using Xunit;
using Zendenor;

public class MockManagersTests
{
    /// <summary>
    /// Builds a consumable USD product from an id and a cost, with store ids formed from the same
    /// id.
    /// </summary>
    private static ProductVO Product(string id, float cost) =>
        new ProductVO(id, "Gems", "A pile", new List<int> { 100 }, null, ProductVO.Type.Consumable, "USD", cost, "ios." + id, "gp." + id);

    [Fact]
    public void ShopLoadsTheCatalogueAndPurchasesAKnownProduct()
    {
        var shop = new MockProductShopManager();
        shop.Load(new List<ProductVO> { Product("gems_small", 4.99f), Product("gems_big", 19.99f) });
        Assert.Equal("4.99 USD", shop.ProductList["gems_small"].LocalizedCost);

        ProductPurchaseResultVO result = null;
        // The mock calls back within Purchase itself, so the result is set by the next line.
        shop.Purchase("gems_big", r => result = r);
        Assert.True(result.Success);
        Assert.Equal("gems_big", result.ProductId);
        Assert.Equal("gems_big", result.TransactionId);
        // Price is a decimal built from a float cost, so it is rounded to two places before the
        // comparison.
        Assert.Equal(19.99m, decimal.Round(result.Price, 2));
        Assert.Equal("USD", result.Currency);
    }

    [Fact]
    public void ShopNeverCallsBackForAnUnknownIdOrBeforeLoading()
    {
        var called = false;
        var shop = new MockProductShopManager();
        // Before Load, a purchase of a product that will exist still gets no callback. An id
        // missing from the loaded catalogue gets none either.
        shop.Purchase("gems_small", r => called = true);
        shop.Load(new List<ProductVO> { Product("gems_small", 4.99f) });
        shop.Purchase("gems_huge", r => called = true);
        Assert.False(called);
    }

    [Fact]
    public void SocialManagerLogsInListsFriendsAndGrantsAchievements()
    {
        var social = new MockSocialGameManager();
        ISocialResult login = null;
        social.Login(r => login = r);
        Assert.True(login.Success);
        Assert.Equal(-1, login.ResultCode);
        Assert.Equal("", login.Error);
        // A null callback must not throw.
        social.Login(null);

        var friends = social.GetFriends();
        Assert.Equal(10, friends.Count);
        Assert.Equal("Friend9", friends[9].Name);

        var granted = new List<bool>();
        social.UnlockAchievement(GPGSIds.achievement_crate_i, granted.Add);
        social.ReportAchievementProgress(GPGSIds.achievement_hero_1, 2, 0.5f, granted.Add);
        // Unlocking an achievement and reporting progress on one both report success.
        Assert.Equal(new[] { true, true }, granted);
    }

    [Fact]
    public void DateTimeGivesUtcSecondsSinceTheEpoch()
    {
        // The expected value keeps the milliseconds as a fraction of a second. A margin of one
        // second either way is allowed.
        var expected = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        Assert.InRange(DateTime.GetUTCTimeInSeconds(), expected - 1, expected + 1);
    }
}
