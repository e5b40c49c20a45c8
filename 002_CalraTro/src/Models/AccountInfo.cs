/*
 * Holds a signed-in account's id, name, email and access token.
 */
namespace CalraTro.Models
{
    public class AccountInfo
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public string AccountEmail { get; set; }
        public string AccessToken { get; set; }
    }
}
