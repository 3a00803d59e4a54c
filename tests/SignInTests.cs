/*
 * Drives the login form through Site and checks where the browser ends up. A refused sign-in must
 * stay on Login.aspx and show its reason, and a good one must reach Default.aspx until Logout.aspx
 * ends the session.
 */
namespace MeldeVel.Tests;

public class SignInTests
{
    [Theory]
    [InlineData("admin", "", "Please provide username and password")]
    [InlineData("admin", "wrong", "Wrong username or password")]
    public async Task RefusedSignInStaysOnLoginWithItsReason(string username, string password, string reason)
    {
        var response = await new Site().SignIn(username, password);
        // RequestUri is that of the last request after any redirects, so this checks where the
        // browser finally landed.
        Assert.EndsWith("/Login.aspx", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains(reason, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SignInLandsOnDashboardAndLogoutLocksThePagesAgain()
    {
        var site = new Site();
        var response = await site.SignIn("admin", "admin123");
        var page = await response.Content.ReadAsStringAsync();
        Assert.EndsWith("/Default.aspx", response.RequestMessage.RequestUri.AbsolutePath);
        Assert.Contains("System Administrator", page);
        // Each total must be the element's whole text, digits and dots only, such as
        // id="depositsInUSD">0.00<.
        foreach (var total in new[] { "depositsInUSD", "depositsInZAR", "withdrawalsInUSD", "withdrawalsInZAR" })
            Assert.Matches("id=\"" + total + "\">[0-9.]+<", page);

        response = await site.Client.GetAsync("Logout.aspx");
        Assert.EndsWith("/Login.aspx", response.RequestMessage.RequestUri.AbsolutePath);
        response = await site.Client.GetAsync("Default.aspx");
        Assert.EndsWith("/Login.aspx", response.RequestMessage.RequestUri.AbsolutePath);
    }
}
