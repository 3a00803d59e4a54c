/*
 * Signed-in user; login fills UserID, Username, FullName and Company only.
 */
namespace BOL
{
    public class User
    {
        public string UserID { get; set; }
        public string Username { get; set; }
        public string FullName { get; set; }
        public string IPAddress { get; set; }
        public string ComputerName { get; set; }
        public Company Company { get; set; }
    }
}
