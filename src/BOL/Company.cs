/*
 * Company name of a user, filled from the Companies join at login.
 */
namespace BOL
{
    public class Company
    {
        public string CompanyName { get; set; }
    }
}
