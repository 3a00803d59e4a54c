/*
 * Checks a login against stored SHA-256 password hashes and records login and logout events, each
 * on its own connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BOL;

namespace BLL
{
    public class UserBL
    {
        public List<string> feedback = new List<string>();
        /// <summary>
        /// Written only on a failed login; a later successful call leaves it unchanged.
        /// </summary>
        public string msg;

        public User AuthenticateUser(string username, string password)
        {
            // The hash is 64 lowercase hex characters, two per byte, and must equal the stored
            // PasswordHash text exactly.
            string hash = string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            using (var conn = Db.Open())
            {
                // The inner JOIN means a user whose CompanyID matches no company cannot log in.
                var user = Db.Query(conn,
                    "SELECT u.UserID, u.Username, u.FullName, c.CompanyName FROM Users u JOIN Companies c ON c.CompanyID = u.CompanyID " +
                    "WHERE u.Username = @name AND u.PasswordHash = @hash",
                    r => new User { UserID = r.GetString(0), Username = r.GetString(1), FullName = r.GetString(2), Company = new Company { CompanyName = r.GetString(3) } },
                    "@name", username, "@hash", hash).FirstOrDefault();
                if (user == null)
                    msg = " Wrong username or password";
                return user;
            }
        }

        public void SaveLoginLogoutEvents(string userId, string ipAddress, string eventType)
        {
            // EventDate is the server's local time, stored as text by Db.
            using (var conn = Db.Open())
                Db.Execute(conn, "INSERT INTO LoginLogoutEvents (UserID, IPAddress, EventType, EventDate) VALUES (@user, @ip, @type, @on)",
                    "@user", userId, "@ip", ipAddress, "@type", eventType, "@on", System.DateTime.Now);
        }
    }
}
