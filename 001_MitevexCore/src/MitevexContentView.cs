/*
 * Provides content views that forward share and directions requests to the MitevexContentPage that
 * contains them, found by walking up the Parent chain; TitleEventArgs carries a single title
 * string.
 */
using System;
using Xamarin.Forms;

namespace Mitevex.Core
{
    public class TitleEventArgs : EventArgs
    {
        public string title;

        public TitleEventArgs(string _title)
        {
            title = _title;
        }
    }

    public class MitevexContentView : ContentView
    {
        public EventHandler ShareHandler;

        public MitevexContentView()
        {
        }

		public void ShareAssetLocation(object sender, double latitude, double longitude, DateTime lastUpdatedUTC, string name)
		{
			var page = ParentPage();
			// Does nothing while the view is not yet inside a page.
			if (page != null)
			{
				(page as MitevexContentPage).ShareAssetLocation(latitude, longitude, lastUpdatedUTC, name, sender);
			}
		}

		public void LaunchDrivingDirections(object sender, double latitude, double longitude, string name)
		{
			var page = ParentPage();
			if (page != null)
			{
				(page as MitevexContentPage).LaunchDrivingDirections(latitude, longitude, name);
			}
		}

		Page ParentPage()
		{
			object element = this;
			// Climbs one Parent at a time until it reaches a Page, and returns null if the chain
			// ends first.
			while (!(element is Page))
			{
				element = (element as Element).Parent;
				if (element == null)
				{
					break;
				}
			}
			if (element == null)
			{
				return null;
			}
			return element as Page;
		}
    }
}
