/*
 * Currency code with its name, read from the Currencies table.
 */
namespace BOL
{
    public class Currency
    {
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
    }
}
