/*
 * Follows a day's journal from opening to closing: a deposit shows in the posting preview, the
 * first close succeeds, and afterwards closing again or depositing on that day is refused.
 */
namespace MeldeVel.Tests;

public class JournalTests
{
    [Fact]
    public async Task ClosingADayRefusesASecondCloseAndItsDeposits()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount();
        string day = Site.NewDay();
        await site.Move("Deposit", "Add", Site.To(a, 7m), day);
        var preview = System.Text.Json.JsonDocument.Parse(await site.Client.GetStringAsync("api/posting")).RootElement;
        Assert.Contains(preview.EnumerateArray(), r => r.GetProperty("AccountNo").GetInt64() == a && r.GetProperty("Balance").GetDecimal() == 7);

        // Reading the journal opens it if needed; it stays open until the close below.
        var journal = await site.Call("DataLoader.aspx/GetJournalIDAndJournalDate", new { JourDate = day });
        Assert.True(journal.GetProperty("JournalID").GetInt64() > 0);
        Assert.False(journal.GetProperty("IsClosed").GetBoolean());
        Assert.True(Site.Ok(await site.Call("DailyPosting.aspx/CloseDailyJournal", new { dailyPosting = new { }, JournalDate = day })));
        // The update only matches journals still open, so the second close changes no row.
        Assert.False(Site.Ok(await site.Call("DailyPosting.aspx/CloseDailyJournal", new { dailyPosting = new { }, JournalDate = day })));
        Assert.False(Site.Ok(await site.Call("DailyPosting.aspx/CloseDailyJournal", new { dailyPosting = new { }, JournalDate = "" })));
        // Ledger.Save finds the day's journal closed and refuses the deposit.
        Assert.False(Site.Ok(await site.Move("Deposit", "Add", Site.To(a, 1m), day)));
        Assert.True((await site.Call("DataLoader.aspx/GetJournalIDAndJournalDate", new { JourDate = day })).GetProperty("IsClosed").GetBoolean());
    }
}
