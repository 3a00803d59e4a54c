using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeVel.Tests;

// A browser session against the started site (MELDEVEL_URL, default http://127.0.0.1:8080/).
public class Site
{
    public readonly HttpClient Client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri(Environment.GetEnvironmentVariable("MELDEVEL_URL") ?? "http://127.0.0.1:8080/")
    };

    public static async Task<Site> SignedIn()
    {
        var site = new Site();
        await site.SignIn("admin", "admin123");
        return site;
    }

    public async Task<HttpResponseMessage> SignIn(string username, string password)
    {
        var page = await Client.GetStringAsync("Login.aspx");
        return await Client.PostAsync("Login.aspx", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["__VIEWSTATE"] = Hidden(page, "__VIEWSTATE"), ["__EVENTVALIDATION"] = Hidden(page, "__EVENTVALIDATION"),
            ["txtUsername"] = username, ["txtPassword"] = password, ["btnLogin"] = "Login"
        }));
    }

    public static string Hidden(string page, string id) => Regex.Match(page, "id=\"" + id + "\" value=\"([^\"]*)\"").Groups[1].Value;

    // Posts JSON to a page method; its answer "d", parsed once more where the method answers a JSON string.
    public async Task<JsonElement> Call(string pageMethod, object args)
    {
        var response = await Client.PostAsync(pageMethod, new StringContent(JsonSerializer.Serialize(args), Encoding.UTF8, "application/json"));
        var d = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("d");
        return d.ValueKind == JsonValueKind.String && (d.GetString().StartsWith('[') || d.GetString().StartsWith('{')) ? JsonDocument.Parse(d.GetString()).RootElement : d;
    }

    public async Task<JsonElement> SaveCustomer(string op, long id, string lastName, string documentNumber = "D1") =>
        await Call("Customers.aspx/CustomerOperations", new
        {
            customer = new { CustomerID = id, FirstName = "Test", MiddleName = "", LastName = lastName, CustomerPhone = "555" },
            customerDocument = new { DocumentTypeID = 1, DocumentNumber = documentNumber, IssuedBy = "Home Office" },
            DateOfBirth = "01/02/1990", IssuedDate = "03/04/2020", ExpireDate = "", Op = op
        });

    // A new customer with a name no other has; its account number.
    public async Task<long> NewAccount()
    {
        string lastName = "T" + Guid.NewGuid().ToString("N");
        await SaveCustomer("Add", 0, lastName);
        return (await Call("DataLoader.aspx/FillAccountsWithDropdown", new { })).EnumerateArray()
            .Single(a => a.GetProperty("AccountName").GetString().EndsWith(lastName)).GetProperty("CustomerID").GetInt64();
    }

    // A day that no other test run is likely to have used, as dd/MM/yyyy.
    public static string NewDay() => new DateTime(2100, 1, 1).AddDays(Random.Shared.Next(300000)).ToString("dd/MM/yyyy");

    // Add, Update or Delete of a deposit, withdrawal or transfer (page "Deposit", "Withdrawal" or "Transfer").
    public Task<JsonElement> Move(string page, string op, object record, string date)
    {
        var args = new Dictionary<string, object> { [page.ToLower()] = record, [page == "Withdrawal" ? "WithDrawalDate" : page + "Date"] = date, ["Op"] = op };
        return Call(page + "s.aspx/" + page + "Operations", args);
    }

    // The account's balance per currency.
    public async Task<Dictionary<string, decimal>> Balance(long account) =>
        (await Call("DataLoader.aspx/GetAccountBalanceByAccountNo", new { AccountNo = account.ToString() })).EnumerateArray()
            .ToDictionary(r => r.GetProperty("CurrencyCode").GetString(), r => r.GetProperty("Balance").GetDecimal());
}
