/*
 * What a transaction is tied to: bin, contract, field, or none.
 */
namespace Mitevex.Core
{
	public enum TransactionContextType
	{
		Bin,
		Contract,
		Field,
		None
	}
}
