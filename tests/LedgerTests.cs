using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace MeldeVel.Tests;

public class LedgerTests
{
    static bool Saved(JsonElement answer) => answer.GetProperty("Success").GetBoolean();

    static async Task<decimal[]> Sidebar(Site site)
    {
        var page = await site.Client.GetStringAsync("Default.aspx");
        return new[] { "depositsInUSD", "depositsInZAR", "withdrawalsInUSD", "withdrawalsInZAR" }
            .Select(id => decimal.Parse(Regex.Match(page, "id=\"" + id + "\">([0-9.]+)<").Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public async Task DepositsWithdrawalAndTransferGiveTheBalances()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount(), b = await site.NewAccount();
        string day = Site.NewDay();
        var before = await Sidebar(site);
        Assert.True(Saved(await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 100 }, day)));
        Assert.True(Saved(await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "ZAR", Amount = 50 }, day)));
        Assert.True(Saved(await site.Move("Withdrawal", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 30 }, day)));
        Assert.True(Saved(await site.Move("Transfer", "Add", new { FromAccount = a, ToAccount = b, CurrencyCode = "USD", Amount = 20 }, day)));

        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 50, ["ZAR"] = 50 }, await site.Balance(a));
        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 20 }, await site.Balance(b));
        var all = (await site.Call("DataLoader.aspx/GetAllAccountsWithBalance", new { })).EnumerateArray()
            .Where(r => r.GetProperty("AccountNo").GetInt64() == b).Select(r => r.GetProperty("Balance").GetDecimal());
        Assert.Equal(new[] { 20m }, all);
        var after = await Sidebar(site);
        Assert.Equal(new[] { 100m, 50m, 30m, 0m }, after.Zip(before, (x, y) => x - y));
    }

    [Fact]
    public async Task MovesThatBreakARuleAreRefusedAndChangeNothing()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount();
        string day = Site.NewDay();
        await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 10 }, day);

        Assert.False(Saved(await site.Move("Withdrawal", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 11 }, day)));
        Assert.False(Saved(await site.Move("Withdrawal", "Add", new { CustomerID = a, CurrencyCode = "ZAR", Amount = 1 }, day)));
        Assert.False(Saved(await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 5 }, "")));
        Assert.False(Saved(await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 0 }, day)));
        Assert.False(Saved(await site.Move("Transfer", "Add", new { FromAccount = a, ToAccount = a, CurrencyCode = "USD", Amount = 1 }, day)));
        Assert.Equal(new Dictionary<string, decimal> { ["USD"] = 10 }, await site.Balance(a));
    }

    [Fact]
    public async Task UpdateAndDeleteChangeTheBalance()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount();
        string day = Site.NewDay();
        var deposit = await site.Move("Deposit", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 100 }, day);
        long depositId = long.Parse(Regex.Match(deposit.GetProperty("Message").GetString(), "[0-9]+").Value);
        var withdrawal = await site.Move("Withdrawal", "Add", new { CustomerID = a, CurrencyCode = "USD", Amount = 30 }, day);
        long withdrawalId = long.Parse(Regex.Match(withdrawal.GetProperty("Message").GetString(), "[0-9]+").Value);

        Assert.True(Saved(await site.Move("Deposit", "Update", new { DepositID = depositId, CustomerID = a, CurrencyCode = "USD", Amount = 40 }, day)));
        Assert.Equal(10m, (await site.Balance(a))["USD"]);
        Assert.False(Saved(await site.Move("Deposit", "Update", new { DepositID = depositId, CustomerID = a, CurrencyCode = "USD", Amount = 20 }, day)));
        Assert.False(Saved(await site.Move("Deposit", "Delete", new { DepositID = depositId }, day)));
        Assert.True(Saved(await site.Move("Withdrawal", "Delete", new { WithdrawalID = withdrawalId }, day)));
        Assert.Equal(40m, (await site.Balance(a))["USD"]);
        Assert.True(Saved(await site.Move("Deposit", "Delete", new { DepositID = depositId }, day)));
        Assert.Empty(await site.Balance(a));
    }
}
