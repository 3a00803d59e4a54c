/*
 * Constant message texts for a failed login and general errors.
 */
namespace BOL
{
    public static class FeedbackMessage
    {
        public const string LoginFailed = "Login failed:";
        public const string ErrorMsg = "Something went wrong, please try again.";
    }
}
