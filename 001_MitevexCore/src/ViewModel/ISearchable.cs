/*
 * Search list item with an id, three display strings, and an optional date.
 */
using System;

namespace Mitevex.Core.ViewModel
{
	public interface ISearchable
	{
		int Id { get; }
		string DisplayValue1 { get; }
		string DisplayValue2 { get; }
		string DisplayValue3 { get; }
		DateTime? SearchDate { get; }
	}
}
