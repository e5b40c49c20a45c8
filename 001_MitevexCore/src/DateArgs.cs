/*
 * Event arguments carrying a start date, an end date and the object passed in as the sender.
 */
using System;
using Xamarin.Forms;


namespace Mitevex.Core
{
	public class DateArgs : EventArgs
	{
		public DateTime startDate;
		public DateTime endDate;
		public object sender;

		public DateArgs(object s, DateTime sd, DateTime ed)
		{
			sender = s;
			startDate = sd;
			endDate = ed;
		}
	}   
}
