/*
 * View model that converts to and from IDataModel, with its own Get by id, Insert, Update and
 * Delete.
 */
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
	public interface IViewModel
	{
		int Id { get; set; }

		void ToViewModel (IDataModel model);
		void FromViewModel (IDataModel model);
		IDataModel FromViewModel ();
		void Get (int id);
		void Insert ();
		void Update ();
		void Delete ();
	}
}
