/*
 * Holds an account's name, status and database file name; no behavior.
 */
namespace Mitevex.Core
{
	public class MobileAccount
	{
	    public string DatabaseFileName { get; set; }
		public string AccountName { get; set; }
		public AccountStatus AccountType { get; set; }

        public MobileAccount() {
        }
    }
}
