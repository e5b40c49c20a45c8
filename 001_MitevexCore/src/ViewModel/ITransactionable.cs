/*
 * Exposes a settable list of FarmBinTransactionViewModel entries.
 */
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
	public interface ITransactionable
	{
		List<FarmBinTransactionViewModel> Transactions { get; set; }
	}
}
