/*
 * Outcome of an operation; Success stays false unless set.
 */
namespace BOL
{
    public class ResponseMessage
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
