/*
 * Checks the deposit and withdrawal statements of one fresh account. The JSON report data, the PDF
 * export read with PdfPig and the Excel export read with ClosedXML must each show only the amount
 * of their own kind on the chosen day. A further test opens the other report pages while signed
 * in.
 */
using System.Text;
using ClosedXML.Excel;
using UglyToad.PdfPig;

namespace MeldeVel.Tests;

public class StatementTests
{
    /// <summary>
    /// Books 123.45 and 67.89 of the other kind on day and 1 on the next day, so a one-day
    /// statement of either kind should hold exactly one amount.
    /// </summary>
    static async Task<(Site, long, string)> AccountWithMoves()
    {
        var site = await Site.SignedIn();
        long a = await site.NewAccount();
        string day = Site.NewDay(), nextDay = DateTime.ParseExact(day, "dd/MM/yyyy", null).AddDays(1).ToString("dd/MM/yyyy");
        await site.Move("Deposit", "Add", Site.To(a, 123.45m), day);
        await site.Move("Deposit", "Add", Site.To(a, 1m), nextDay);
        await site.Move("Withdrawal", "Add", Site.To(a, 67.89m), day);
        return (site, a, day);
    }

    // The exported file, which must end where its format ends (a PDF's %%EOF, a zip's end record).
    static async Task<Stream> Export(Site site, string kind, string day, string argument)
    {
        // __EVENTTARGET "__Page" with the argument chooses the export, and Post keeps these values
        // over the page's own hidden fields.
        var response = await site.Post(kind + "Statement.aspx", new()
        {
            ["__EVENTTARGET"] = "__Page", ["__EVENTARGUMENT"] = argument, ["txtStartDate"] = day, ["txtEndDate"] = day,
            ["hdnDateParams"] = "From " + day, ["hdnReportFooter"] = "Printed on test"
        });
        var file = await response.Content.ReadAsByteArrayAsync();
        // A zip's end record is 22 bytes when it has no comment, so its signature is read as an
        // int at Length - 22. Trailing whitespace after %%EOF is trimmed before the PDF check.
        Assert.True(argument.EndsWith("PDFMethod") ? Encoding.ASCII.GetString(file).TrimEnd().EndsWith("%%EOF") : BitConverter.ToInt32(file, file.Length - 22) == 0x06054b50);
        return new MemoryStream(file);
    }

    [Theory]
    [InlineData("Deposit", "123.45", "67.89")]
    [InlineData("Withdrawal", "67.89", "123.45")]
    public async Task StatementAndItsExportsHoldTheRowsOfTheirKindAndDates(string kind, string amount, string otherAmount)
    {
        var (site, a, day) = await AccountWithMoves();
        var rows = await site.Call(kind + "Statement.aspx/Get" + kind + "StatementReportData", new { AccountNo = a.ToString(), StartDate = day, EndDate = day });
        Assert.Equal(new[] { decimal.Parse(amount) }, rows.EnumerateArray().Select(r => r.GetProperty("Amount").GetDecimal()));

        string text = string.Join(" ", PdfDocument.Open(await Export(site, kind, day, "callExport2PDFMethod")).GetPages().Select(p => p.Text));
        Assert.Contains(kind + " Statement", text);
        Assert.Contains("MeldeVel Exchange Ltd", text);
        Assert.Contains(amount, text);
        Assert.DoesNotContain(otherAmount, text);

        using var workbook = new XLWorkbook(await Export(site, kind, day, "callExport2ExcelMethod"));
        var cells = workbook.Worksheet(1).CellsUsed().Select(c => c.GetString()).ToList();
        Assert.Contains(amount, cells);
        Assert.DoesNotContain(otherAmount, cells);
        Assert.Contains("Printed on test", cells);
    }

    [Fact]
    public async Task PlainPagesOpen()
    {
        var site = await Site.SignedIn();
        // The final RequestUri must still be the page itself, so a redirect to Login.aspx fails
        // even when its status is a success.
        foreach (var page in new[] { "CustomerStatement", "DataProcessor", "ManageTransactions", "KnockoutTest", "DailyBalanceReport", "DailyCashFlow" })
            Assert.EndsWith(page + ".aspx", (await site.Client.GetAsync(page + ".aspx")).EnsureSuccessStatusCode().RequestMessage.RequestUri.AbsolutePath);
    }
}
