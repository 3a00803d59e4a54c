/*
 * Acts as one browser session for the tests. Post replays a page's hidden ASP.NET fields together
 * with a form, and Call sends JSON to page methods and unwraps their answer. The customer,
 * movement and balance helpers are built on Call. Each Site has its own cookie jar, so sessions do
 * not mix between instances.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeVel.Tests;

// A browser session against the started site (MELDEVEL_URL, default http://127.0.0.1:8080/).
public class Site
{
    /// <summary>
    /// The cookie container carries the session cookie from SignIn to later requests, and relative
    /// page names resolve against BaseAddress.
    /// </summary>
    public readonly HttpClient Client = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Environment.GetEnvironmentVariable("MELDEVEL_URL") ?? "http://127.0.0.1:8080/") };

    public static async Task<Site> SignedIn()
    {
        var site = new Site();
        await site.SignIn("admin", "admin123");
        return site;
    }

    public async Task<HttpResponseMessage> SignIn(string username, string password) => await Post("Login.aspx",
        new() { ["txtUsername"] = username, ["txtPassword"] = password, ["btnLogin"] = "Login" });

    // Posts a page's form back with its view state and event validation.
    public async Task<HttpResponseMessage> Post(string page, Dictionary<string, string> form)
    {
        // Gets the page first and copies every hidden field whose name is two underscores and
        // capitals, such as __VIEWSTATE. TryAdd keeps any value the caller already set, so a
        // passed __EVENTTARGET wins over the page's own.
        foreach (Match field in Regex.Matches(await Client.GetStringAsync(page), "(__[A-Z]+)\" value=\"([^\"]*)"))
            form.TryAdd(field.Groups[1].Value, field.Groups[2].Value);
        return await Client.PostAsync(page, new FormUrlEncodedContent(form));
    }

    // A page method's answer "d", parsed once more where it is a JSON string.
    public async Task<JsonElement> Call(string pageMethod, object args)
    {
        var response = await Client.PostAsync(pageMethod, new StringContent(JsonSerializer.Serialize(args), Encoding.UTF8, "application/json"));
        var d = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("d");
        // The && keeps GetString off a non-string d. For example, d = "[{...}]" becomes an array,
        // while d = "saved" or a number comes back unchanged.
        return d.ValueKind == JsonValueKind.String && Regex.IsMatch(d.GetString(), "^[[{]") ? JsonDocument.Parse(d.GetString()).RootElement : d;
    }

    public Task<JsonElement> SaveCustomer(string op, long id, string lastName, string documentNumber = "D1") => Call("Customers.aspx/CustomerOperations", new
    {
        customer = new { CustomerID = id, FirstName = "Test", LastName = lastName },
        customerDocument = new { DocumentTypeID = 1, DocumentNumber = documentNumber },
        DateOfBirth = "01/02/1990", IssuedDate = "03/04/2020", ExpireDate = "", Op = op
    });

    public async Task<long> NewAccount() => Id(await SaveCustomer("Add", 0, "T" + Guid.NewGuid().ToString("N")));

    /// <summary>
    /// Takes the first run of digits in Message, so "Customer 57 added" gives 57.
    /// </summary>
    public static long Id(JsonElement answer) => long.Parse(Regex.Match(answer.GetProperty("Message").GetString(), "[0-9]+").Value);

    public static bool Ok(JsonElement answer) => answer.GetProperty("Success").GetBoolean();

    // A day that no other test run is likely to have used, as dd/MM/yyyy.
    public static string NewDay() => new DateTime(2100, 1, 1).AddDays(Random.Shared.Next(300000)).ToString("dd/MM/yyyy");

    // Add, Update or Delete of a "Deposit", "Withdrawal" or "Transfer".
    public Task<JsonElement> Move(string kind, string op, object record, string date) => Call(kind + "s.aspx/" + kind + "Operations",
        new Dictionary<string, object> { [kind.ToLower()] = record, [kind == "Withdrawal" ? "WithDrawalDate" : kind + "Date"] = date, ["Op"] = op });

    public static object To(long account, decimal amount, string currency = "USD") => new { CustomerID = account, CurrencyCode = currency, Amount = amount };

    /// <summary>
    /// ToDictionary throws if a currency code appears twice.
    /// </summary>
    public async Task<Dictionary<string, decimal>> Balance(long account) =>
        (await Call("DataLoader.aspx/GetAccountBalanceByAccountNo", new { AccountNo = account.ToString() })).EnumerateArray()
            .ToDictionary(r => r.GetProperty("CurrencyCode").GetString(), r => r.GetProperty("Balance").GetDecimal());
}
