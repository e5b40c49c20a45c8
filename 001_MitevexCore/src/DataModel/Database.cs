/*
 * Holds the two process-wide database handles; each stays null until its setter runs.
 */
namespace Mitevex.Core.DataModel
{
	public static class Database
	{
		public static IDatabase Instance { 
			get{ return _instance;}
		}
		/// <summary>
		/// Replaced wholesale by SetInstance; existing readers see the new handle on their next
		/// access.
		/// </summary>
		private static IDatabase _instance;

		public static void SetInstance (IDatabase instance)
		{
			_instance = instance;
		}

		public static ISystemDatabase SystemInstance { 
			get{ return _systemInstance;}
		}
		private static ISystemDatabase _systemInstance;

		public static void SetSystemInstance (ISystemDatabase systemInstance)
		{
			_systemInstance = systemInstance;
		}
	}
}
