/*
 * Drives customer saving and the dropdown lists through the site's page methods: one test adds,
 * updates and deletes a customer with its document, and the other checks that refused saves leave
 * the customer count unchanged.
 */
using System.Text.Json;

namespace MeldeVel.Tests;

public class CustomerTests
{
    /// <summary>
    /// Filters the full customer list down to the rows with this ID, so callers can assert one row
    /// or none.
    /// </summary>
    static async Task<JsonElement[]> Customers(Site site, long id) => (await site.Call("Customers.aspx/GetAllCustomers", new { }))
        .EnumerateArray().Where(c => c.GetProperty("CustomerID").GetInt64() == id).ToArray();

    [Fact]
    public async Task AddUpdateAndDeleteACustomerWithItsDocument()
    {
        var site = await Site.SignedIn();
        long id = await site.NewAccount();
        // A new account is expected to carry document number D1.
        Assert.Equal("D1", Assert.Single(await Customers(site, id)).GetProperty("DocDetails").GetProperty("DocumentNumber").GetString());
        var accounts = await site.Call("DataLoader.aspx/FillAccountsWithDropdown", new { });
        Assert.Contains(accounts.EnumerateArray(), a => a.GetProperty("CustomerID").GetInt64() == id);
        var types = await site.Call("DataLoader.aspx/FillDocumentTypesWithDropdown", new { });
        Assert.Contains(types.EnumerateArray(), t => t.GetProperty("DocumentTypeName").GetString() == "Passport");
        var currencies = await site.Call("DataLoader.aspx/FillCurrenciesWithDropdown", new { });
        // Exactly USD then ZAR, matching the ORDER BY CurrencyCode list.
        Assert.Equal(new[] { "USD", "ZAR" }, currencies.EnumerateArray().Select(c => c.GetProperty("CurrencyCode").GetString()));

        Assert.True(Site.Ok(await site.SaveCustomer("Update", id, "Renamed", "D2")));
        var customer = Assert.Single(await Customers(site, id));
        // The third argument of SaveCustomer is the last name, so the combined name ends with it.
        Assert.EndsWith("Renamed", customer.GetProperty("CustomerName").GetString());
        Assert.Equal("D2", customer.GetProperty("DocDetails").GetProperty("DocumentNumber").GetString());

        Assert.True(Site.Ok(await site.SaveCustomer("Delete", id, "Renamed")));
        Assert.Empty(await Customers(site, id));
    }

    /// <summary>
    /// An empty last name on Add and the unknown op Merge are both refused before any database
    /// write.
    /// </summary>
    [Theory]
    [InlineData("Add", "")]
    [InlineData("Merge", "Unknown")]
    public async Task RefusedCustomerIsNotSaved(string op, string lastName)
    {
        var site = await Site.SignedIn();
        int before = (await site.Call("Customers.aspx/GetAllCustomers", new { })).GetArrayLength();
        var answer = await site.SaveCustomer(op, 0, lastName);
        Assert.False(Site.Ok(answer));
        Assert.NotEmpty(answer.GetProperty("Message").GetString());
        Assert.Equal(before, (await site.Call("Customers.aspx/GetAllCustomers", new { })).GetArrayLength());
    }
}
