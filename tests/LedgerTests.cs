/*
 * Checks balances built from deposits, withdrawals and transfers, the sidebar totals, and that
 * updates and deletes change balances while moves breaking a rule are refused. Sidebar totals are
 * compared as differences, so rows from earlier tests do not matter.
 */
using System.Text.RegularExpressions;

namespace MeldeVel.Tests;

public class LedgerTests
{
    // The sidebar's deposits in USD and ZAR, then its withdrawals in USD and ZAR.
    static async Task<decimal[]> Sidebar(Site site) => Regex.Matches(await site.Client.GetStringAsync("Default.aspx"), "In[A-Z]{3}\">([0-9.]+)<")
        .Select(m => decimal.Parse(m.Groups[1].Value)).ToArray();

    [Fact]
    public async Task DepositsWithdrawalAndTransferGiveTheBalances()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount(), b = await site.NewAccount();
        string day = Site.NewDay();
        var before = await Sidebar(site);
        Assert.True(Site.Ok(await site.Move("Deposit", "Add", Site.To(a, 100), day)));
        Assert.True(Site.Ok(await site.Move("Deposit", "Add", Site.To(a, 50, "ZAR"), day)));
        Assert.True(Site.Ok(await site.Move("Withdrawal", "Add", Site.To(a, 30), day)));
        Assert.True(Site.Ok(await site.Move("Transfer", "Add", new { FromAccount = a, ToAccount = b, CurrencyCode = "USD", Amount = 20 }, day)));

        // Account a has USD 100 - 30 - 20 = 50 and ZAR 50; b only has the 20 transferred in.
        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 50, ["ZAR"] = 50 }, await site.Balance(a));
        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 20 }, await site.Balance(b));
        var all = await site.Call("DataLoader.aspx/GetAllAccountsWithBalance", new { });
        Assert.Contains(all.EnumerateArray(), r => r.GetProperty("AccountNo").GetInt64() == b && r.GetProperty("Balance").GetDecimal() == 20);
        // Sidebar growth is USD deposits 100, ZAR deposits 50, USD withdrawals 30 and ZAR
        // withdrawals 0; the transfer is not counted because the sidebar reads only the Deposits
        // and Withdrawals tables.
        Assert.Equal(new[] { 100m, 50m, 30m, 0m }, (await Sidebar(site)).Zip(before, (x, y) => x - y));
    }

    [Fact]
    public async Task UpdateAndDeleteChangeTheBalanceAndMovesThatBreakARuleAreRefused()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount();
        string day = Site.NewDay();
        long deposit = Site.Id(await site.Move("Deposit", "Add", Site.To(a, 100), day));
        long withdrawal = Site.Id(await site.Move("Withdrawal", "Add", Site.To(a, 30), day));
        Assert.True(Site.Ok(await site.Move("Deposit", "Update", new { DepositID = deposit, CustomerID = a, CurrencyCode = "USD", Amount = 40 }, day)));
        // The deposit drops from 100 to 40, leaving 40 - 30 = 10.
        Assert.Equal(10m, (await site.Balance(a))["USD"]);

        // Deleting the deposit would leave USD at -30, so the overdraw check refuses it;
        // withdrawing 11 would leave -1, as would 1 ZAR from no ZAR at all.
        Assert.False(Site.Ok(await site.Move("Deposit", "Delete", new { DepositID = deposit }, day)));
        Assert.False(Site.Ok(await site.Move("Withdrawal", "Add", Site.To(a, 11), day)));
        Assert.False(Site.Ok(await site.Move("Withdrawal", "Add", Site.To(a, 1, "ZAR"), day)));
        Assert.False(Site.Ok(await site.Move("Deposit", "Add", Site.To(a, 5), "")));
        Assert.False(Site.Ok(await site.Move("Deposit", "Add", Site.To(a, 0), day)));
        Assert.False(Site.Ok(await site.Move("Transfer", "Add", new { FromAccount = a, ToAccount = a, CurrencyCode = "USD", Amount = 1 }, day)));
        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 10 }, await site.Balance(a));

        Assert.True(Site.Ok(await site.Move("Withdrawal", "Delete", new { WithdrawalID = withdrawal }, day)));
        // With the withdrawal gone, only the 40 deposit remains.
        Assert.Equal(40m, (await site.Balance(a))["USD"]);
    }
}
