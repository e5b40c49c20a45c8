/*
 * Base page for the app's screens. It applies the theme background colour, shows the back button
 * on every appearance, and turns push, native push, share, directions and back requests into calls
 * on public EventHandler fields that a host sets. When a handler field is null the request does
 * nothing, except sharing, which falls back to an IShareService obtained from DependencyService.
 * The EventArgs classes below carry each request's data to those handlers.
 */
using System;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class MitevexContentPage : ContentPage, IShareService, IDirectionsService
	{
        /// <summary>
        /// Defaults to false and binds two-way; OnAppearing sets it to true.
        /// </summary>
        public static readonly BindableProperty IsBackButtonVisibleProperty = BindableProperty.Create("IsBackButtonVisible", typeof(bool), typeof(MitevexContentPage), false, BindingMode.TwoWay);

        public bool IsBackButtonVisible
        {
            get { return (bool)GetValue(IsBackButtonVisibleProperty); }
            set { SetValue(IsBackButtonVisibleProperty, value); }
        }

        /// <summary>
        /// These are plain delegate fields rather than events, so a host assigns or combines them
        /// directly.
        /// </summary>
        public EventHandler PushHandler;
        public EventHandler PushNativeHandler;
        public EventHandler ShareHandler;
        public EventHandler DirectionsHandler;
        public EventHandler BackHandler;

        public MitevexContentPage()
        {
            BackgroundColor = AppTheme.Instance.PageBackgroundColor;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsBackButtonVisible = true;
        }

        public bool LaunchDrivingDirections(double toLatitude, double toLongitude, string name = null)
        {
            if (DirectionsHandler != null)
            {
                // The page itself is passed as the sender, both to the handler and inside the
                // arguments.
                DirectionsHandler(this, new DirectionsEventArgs(this, toLatitude, toLongitude, name));
            }
            // Returns true whether or not a handler was set.
            return true;
        }

        public void PushFormsPage(Page pg)
        {
            if (PushHandler != null)
            {
                PushHandler(this, new PushEventArgs(pg));
            }
        }

        public void PushNativePage(string pageName, object[] arguments)
        {
            if (PushNativeHandler != null)
            {
                PushNativeHandler(this, new NativePushEventArgs(pageName, arguments));
            }
        }

        public void ShareAssetLocation(double latitude, double longitude, DateTime lastUpdatedUTC, string name, object sender = null)
        {
            if (ShareHandler != null)
            {
                // Unlike directions, the arguments carry the caller's sender, while the page is
                // the handler's sender.
                ShareHandler(this, new ShareAssetLocationEventArgs(sender, latitude, longitude, lastUpdatedUTC, name));
            }
            else
            {
                // Without a ShareHandler, the request goes to whichever IShareService
                // DependencyService returns, and is dropped if it returns null.
                var svc = DependencyService.Get<IShareService>();
                if (svc != null)
                {
                    svc.ShareAssetLocation(latitude, longitude, lastUpdatedUTC, name, sender);
                }
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace the back behaviour; the base only raises BackHandler.
        /// </summary>
        public virtual void OnBackButtonPressed(object sender, EventArgs e)
        {
            if (BackHandler != null)
            {
                BackHandler(this, EventArgs.Empty);
            }
        }
	}

    public class PushEventArgs : EventArgs
    {
        public Page page;

        public PushEventArgs(Page pg)
        {
            page = pg;
        }
    }

    public class NativePushEventArgs : EventArgs
    {
        public string PageName;
        /// <summary>
        /// The arguments are passed through exactly as given.
        /// </summary>
        public object[] Arguments;

        public NativePushEventArgs(string name, object[] args)
        {
            PageName = name;
            Arguments = args;
        }
    }

    public class ShareAssetLocationEventArgs : EventArgs
    {
        public double latitude;
        public double longitude;
        public DateTime lastUpdatedUTC;
        public string name;
        public object sender;

        public ShareAssetLocationEventArgs(object sndr, double lat, double lng, DateTime update, string assetName)
        {
            sender = sndr;
            latitude = lat;
            longitude = lng;
            lastUpdatedUTC = update;
            name = assetName;
        }
    }

    public class DirectionsEventArgs : EventArgs
    {
        public double latitude;
        public double longitude;
        public string name;
        public object sender;

        public DirectionsEventArgs(object sndr, double lat, double lng, string assetName)
        {
            sender = sndr;
            latitude = lat;
            longitude = lng;
            name = assetName;
        }
    }
}
