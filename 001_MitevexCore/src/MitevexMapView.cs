/*
 * A map control and its event-argument and asset types pass data between shared code and whatever
 * calls the map's callback interfaces. Incoming callbacks arrive through explicit interface
 * implementations. Each one wraps its arguments in an EventArgs object and raises the matching
 * public event, but only if something subscribes. Outgoing requests work through bindable
 * properties: shared code sets or toggles a value, and observers of that property react to the
 * change. AssetData describes one map asset, and its equality and hashing depend only on Name.
 */
using System;
using Mitevex.Core;
using System.Collections.Generic;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Mitevex.Core
{
	/// <summary>
	/// Carries the selections from a filter page when it closes. The constructor stores the
	/// caller's list instances as they are, so later changes to those lists show through these
	/// properties.
	/// </summary>
	public class FarmMapsFilterPageCloseEventArgs : EventArgs
	{
		public List<AssetGroupViewModel> SelectedAssetGroups { get; set; }

		public List<AssetTypeViewModel> SelectedAssetTypes { get; set; }

		public bool ShowAssetsOnMap { get; set; }

		public FarmMapsFilterPageCloseEventArgs(List<AssetGroupViewModel> selectedGroups, List<AssetTypeViewModel> selectedTypes, bool showAssets)
		{
			ShowAssetsOnMap = showAssets;
			SelectedAssetGroups = selectedGroups;
			SelectedAssetTypes = selectedTypes;
		}
	}

    /// <summary>
    /// Map control that turns the explicit interface callbacks into public .NET events. Those
    /// callbacks can only be invoked through the interface types, not through an MitevexMapView
    /// reference.
    /// </summary>
    public class MitevexMapView : Map,
        IFieldSelected, IAssetSelected, IAssetClusterSelected, IMapTapped, IWeatherPolygonsUpdated, IMapReadyCallBack,
        IFieldBoundaryLoadComplete
    {
        #region Properties

        /// <summary>
        /// Holds the arguments of the most recent FieldSelected event. It stays null until a field
        /// selection is raised while a subscriber is attached.
        /// </summary>
        public FieldSelectedEventArgs SelectedFieldArgs;


        /// <summary>
        /// Defaults to false and binds two-way, so a change made on the control also reaches a
        /// bound source property.
        /// </summary>
        public static readonly BindableProperty ShowAllBoundariesProperty = BindableProperty.Create<MitevexMapView, bool>(p => p.ShowAllBoundaries, false, BindingMode.TwoWay);
        public bool ShowAllBoundaries
        {
            get { return (bool)GetValue(ShowAllBoundariesProperty); }
            set { SetValue(ShowAllBoundariesProperty, value); }
        }

        public static readonly BindableProperty UpdateFieldBoundaryProperty = BindableProperty.Create<MitevexMapView, bool>(p => p.UpdateFieldBoundary, false, BindingMode.TwoWay);
        public bool UpdateFieldBoundary
        {
            get { return (bool)GetValue(UpdateFieldBoundaryProperty); }
            set { SetValue(UpdateFieldBoundaryProperty, value); }
        }

        public static readonly BindableProperty UpdatePremiumWeatherPolygonsProperty = BindableProperty.Create<MitevexMapView, bool>(p => p.UpdatePremiumWeatherPolygons, false, BindingMode.TwoWay);
        public bool UpdatePremiumWeatherPolygons
        {
            get { return (bool)GetValue(UpdatePremiumWeatherPolygonsProperty); }
            set { SetValue(UpdatePremiumWeatherPolygonsProperty, value); }
        }
        /// <summary>
        /// Flips the flag on every call, so each call is a real property change and observers are
        /// notified. For example, false becomes true, and the next call turns true back to false.
        /// Observers must react to the change itself, not to the value being true.
        /// </summary>
        public void RefreshPremiumWeatherPolygons()
        {
            if (!this.UpdatePremiumWeatherPolygons)
                this.UpdatePremiumWeatherPolygons = true;
            else
                this.UpdatePremiumWeatherPolygons = false;
        }

        public static readonly BindableProperty UpdateAssetIdProperty = BindableProperty.Create<MitevexMapView, int>(p => p.UpdateAssetId, 0, BindingMode.TwoWay);

        public int UpdateAssetId
        {
            get { return (int)GetValue(UpdateAssetIdProperty); }
            set { SetValue(UpdateAssetIdProperty, value); }
        }

        /// <summary>
        /// Resetting to 0 first makes a repeat request still count as a change. For example, with
        /// UpdateAssetId already 7, UpdateAsset(7) goes 7 to 0 to 7, so observers see a change back
        /// to 7 instead of nothing.
        /// </summary>
        public void UpdateAsset(int id)
        {
            UpdateAssetId = 0;
            UpdateAssetId = id;
        }

        public static readonly BindableProperty ZoomToAssetsProperty = BindableProperty.Create<MitevexMapView, bool>(p => p.ZoomToAssets, false, BindingMode.TwoWay);
        public bool ZoomToAssets
        {
            get { return (bool)GetValue(ZoomToAssetsProperty); }
            set { SetValue(ZoomToAssetsProperty, value); }
        }

        /// <summary>
        /// A plain auto-property that is separate from the bindable ZoomToAssets. Setting it raises
        /// no property change and affects no binding.
        /// </summary>
        public bool zoomToAssets { get; set; }

        public static readonly BindableProperty CleanMapViewsProperty = BindableProperty.Create<MitevexMapView, bool>(p => p.CleanMapViews, false, BindingMode.TwoWay);
        public bool CleanMapViews
        {
            get { return (bool)GetValue(CleanMapViewsProperty); }
            set { SetValue(CleanMapViewsProperty, value); }
        }

        /// <summary>
        /// Defaults to null and uses the default binding mode, not two-way like the flags above.
        /// Observers are notified only when a different list is assigned; adding to or removing
        /// from the current list does not count as a change.
        /// </summary>
        public static readonly BindableProperty AssetAnnotationsProperty = BindableProperty.Create<MitevexMapView, List<AssetData>>(p => p.AssetAnnotations, null);
        public List<AssetData> AssetAnnotations
        {
            get { return (List<AssetData>)GetValue(AssetAnnotationsProperty); }
            set { SetValue(AssetAnnotationsProperty, value); }
        }
        /// <summary>
        /// These events are raised only from the interface handlers below, and only when at least
        /// one handler is attached.
        /// </summary>
        public event System.Action MapReady;

        public event System.Action ZoomToSelectedAsset;

        public event EventHandler<FieldSelectedEventArgs> FieldSelected;

        public event EventHandler<AssetSelectedEventArgs> AssetSelected;

        public event EventHandler<AssetClusterSelectedEventArgs> AssetClusterSelected;

        public event EventHandler<MapTappedEventArgs> MapTapped;

        public event EventHandler<WeatherPolygonsUpdatedEventArgs> WeatherPolygonsUpdated;
        #endregion Properties

        #region Constructor
        public MitevexMapView() : base()
        {

        }
        #endregion Constructor

        #region IMapReadyCallBack

        /// <summary>
        /// If nothing subscribes to MapReady, the callback is dropped and nothing happens.
        /// </summary>
        void IMapReadyCallBack.OnMapReadyHandler()
        {
            if (this.MapReady != null)
                this.MapReady();
        }

        #endregion IMapReadyCallBack

        #region IFieldBoundaryLoadComplete
        /// <summary>
        /// A finished field-boundary load is reported as ZoomToSelectedAsset. That event carries no
        /// arguments, so subscribers must look up the asset or field themselves.
        /// </summary>
        void IFieldBoundaryLoadComplete.OnFieldBoundaryLoadCompleteHandler()
        {
            if (this.ZoomToSelectedAsset != null)
                this.ZoomToSelectedAsset();
        }
        #endregion IFieldBoundaryLoadComplete

        /// <summary>
        /// The arguments are built and stored in SelectedFieldArgs only when a subscriber exists.
        /// With no listener, SelectedFieldArgs keeps its previous value.
        /// </summary>
        void IFieldSelected.OnFieldSelectedHandler(int fieldId, int cropYear, double latitude, double longitude)
        {
            if (this.FieldSelected != null)
            {
                SelectedFieldArgs = new FieldSelectedEventArgs(fieldId, cropYear, latitude, longitude);
                this.FieldSelected(this, SelectedFieldArgs);
            }
        }

        void IAssetSelected.OnAssetSelectedHandler(AssetData asset)
        {
            if (this.AssetSelected != null)
                this.AssetSelected(this, new AssetSelectedEventArgs(asset));
        }

        void IAssetClusterSelected.OnAssetClusterSelectedHandler(List<AssetData> assetList)
        {
            if (this.AssetClusterSelected != null)
                this.AssetClusterSelected(this, new AssetClusterSelectedEventArgs(assetList));
        }

        /// <summary>
        /// Returns true whether or not a MapTapped subscriber exists, so the caller always sees the
        /// tap as handled.
        /// </summary>
        bool IMapTapped.OnMapTappedHandler(double latitude, double longitude)
        {
            if (this.MapTapped != null)
                this.MapTapped(this, new MapTappedEventArgs(latitude, longitude));
            return true;
        }

        /// <summary>
        /// Passes the caller's polygon list on as it is; subscribers receive the same list
        /// instance.
        /// </summary>
        void IWeatherPolygonsUpdated.OnWeatherPolygonsUpdatedHandler(List<PremiumWeatherViewModel.Polygon> polygonData)
        {
            if (this.WeatherPolygonsUpdated != null)
                this.WeatherPolygonsUpdated(this, new WeatherPolygonsUpdatedEventArgs(polygonData));
        }
    }

    /// <summary>
    /// Exposes public fields, not properties, so these values cannot be used as binding sources.
    /// </summary>
    public class FieldSelectedEventArgs : EventArgs
    {
        public int fieldId;
        public int cropYear;
        public double latitude;
        public double longitude;

        // Constructor.
        public FieldSelectedEventArgs(int field, int cropY, double lat, double lng)
        {
            this.fieldId = field;
            this.cropYear = cropY;
            this.latitude = lat;
            this.longitude = lng;
        }
    }

    public class AssetSelectedEventArgs : EventArgs
    {
        public AssetData Asset;

        // Constructor.
        public AssetSelectedEventArgs(AssetData asset)
        {
            this.Asset = asset;
        }
    }

    public class AssetClusterSelectedEventArgs : EventArgs
    {
        // Constructor.
        public AssetClusterSelectedEventArgs(List<AssetData> assetList)
        {
            this.AssetList = assetList;
        }
        public List<AssetData> AssetList;

    }

    public class MapTappedEventArgs : EventArgs
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        // Constructor.
        public MapTappedEventArgs(double latitude, double longitude)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
        }
    }

    public class WeatherPolygonsUpdatedEventArgs : EventArgs
    {
        public List<PremiumWeatherViewModel.Polygon> PolygonData;

        // Constructor.
        public WeatherPolygonsUpdatedEventArgs(List<PremiumWeatherViewModel.Polygon> polygonData)
        {
            this.PolygonData = polygonData;
        }
    }

    /// <summary>
    /// Describes one asset shown on the map. Pin links the asset to its map pin, and Equals and
    /// GetHashCode make Name its identity.
    /// </summary>
    public class AssetData
    {
        public string Name { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string ImageLocalPath { get; set; }
        public string LastUpdatedMoment { get; set; }
        public DateTime LastUpdateUTC { get; set; }
        public int AssetId { get; set; }
        public string Id { get; set; }
        public Pin Pin { get; set; }
        /// <summary>
        /// Matches Equals, so a HashSet or Dictionary treats two assets with the same Name as one,
        /// even if their AssetId or Id differ. Name must be non-null before an instance is hashed.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name).GetHashCode();
        }
        /// <summary>
        /// Checks for the same reference first, then rejects null and other types, and finally
        /// compares Name using ordinal, case-sensitive string equality. For example, names
        /// "Tractor" and "tractor" are not equal. Name on this instance must be non-null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }
            if (obj == null || !(obj is AssetData))
            {
                return false;
            }
            AssetData data = obj as AssetData;
            return Name.Equals(data.Name);
        }
        /// <summary>
        /// Returns ImageLocalPath when it is non-empty. Otherwise it creates a new
        /// AssetIconViewModel on every read, calls Get(0), and returns that icon's LocalPath. The
        /// result is not cached.
        /// </summary>
        public string ImageLocalPathOrDefault
        {
            get
            {
                var p = ImageLocalPath;
                if (string.IsNullOrEmpty(p))
                {
                    var icon = new AssetIconViewModel();
                    icon.Get(0);
                    p = icon.LocalPath;
                }
                return p;
            }
        }

    }


}
