using System.Configuration;

namespace BLL
{
    public class WebHelperBL
    {
        // The name of the browser function that shows a ResponseMessage to the user.
        public string GetActiveNotificationPlugin()
        {
            return ConfigurationManager.AppSettings["NotificationPlugin"];
        }
    }
}
