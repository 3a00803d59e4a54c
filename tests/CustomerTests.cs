using System.Text.Json;

namespace MeldeVel.Tests;

public class CustomerTests
{
    static JsonElement? Find(JsonElement customers, long id) =>
        customers.EnumerateArray().Where(c => c.GetProperty("CustomerID").GetInt64() == id).Select(c => (JsonElement?)c).FirstOrDefault();

    [Fact]
    public async Task AddUpdateAndDeleteACustomerWithItsDocument()
    {
        var site = await Site.SignedIn();
        long id = await site.NewAccount();
        var customer = Find(await site.Call("Customers.aspx/GetAllCustomers", new { }), id).Value;
        Assert.StartsWith("Test ", customer.GetProperty("CustomerName").GetString());
        Assert.Equal("D1", customer.GetProperty("DocDetails").GetProperty("DocumentNumber").GetString());
        Assert.Equal(1, customer.GetProperty("DocDetails").GetProperty("DocumentTypeID").GetInt32());

        Assert.True((await site.SaveCustomer("Update", id, "Renamed" + id, "D2")).GetProperty("Success").GetBoolean());
        customer = Find(await site.Call("Customers.aspx/GetAllCustomers", new { }), id).Value;
        Assert.EndsWith("Renamed" + id, customer.GetProperty("CustomerName").GetString());
        Assert.Equal("D2", customer.GetProperty("DocDetails").GetProperty("DocumentNumber").GetString());

        Assert.True((await site.SaveCustomer("Delete", id, "Renamed" + id)).GetProperty("Success").GetBoolean());
        Assert.Null(Find(await site.Call("Customers.aspx/GetAllCustomers", new { }), id));
    }

    [Theory]
    [InlineData("Add", "")]
    [InlineData("Merge", "Unknown")]
    public async Task RefusedCustomerIsNotSaved(string op, string lastName)
    {
        var site = await Site.SignedIn();
        int before = (await site.Call("Customers.aspx/GetAllCustomers", new { })).GetArrayLength();
        var answer = await site.SaveCustomer(op, 0, lastName);
        Assert.False(answer.GetProperty("Success").GetBoolean());
        Assert.NotEmpty(answer.GetProperty("Message").GetString());
        Assert.Equal(before, (await site.Call("Customers.aspx/GetAllCustomers", new { })).GetArrayLength());
    }

    [Fact]
    public async Task DropdownsOfferTheSeededDocumentTypesAndCurrencies()
    {
        var site = await Site.SignedIn();
        var types = (await site.Call("DataLoader.aspx/FillDocumentTypesWithDropdown", new { })).EnumerateArray().Select(t => t.GetProperty("DocumentTypeName").GetString());
        Assert.Contains("Passport", types);
        var currencies = (await site.Call("DataLoader.aspx/FillCurrenciesWithDropdown", new { })).EnumerateArray().Select(c => c.GetProperty("CurrencyCode").GetString());
        Assert.Equal(new[] { "USD", "ZAR" }, currencies);
    }
}
