/*
 * Response shape that pairs a status code and a message with a single AccountModel result.
 */
namespace ServerModel
{
    public class AccountModelResponse
    {
        public int status { get; set; }
        public string message { get; set; }
        public AccountModel result { get; set; }
    }
}
