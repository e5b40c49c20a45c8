// Stands in for Xamarin.Forms.Maps' Map control. The real control is drawn by a native map
// renderer; this one only keeps its state (map type and region) and draws nothing.
namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// A map view that keeps its map type and the region last moved to.
    /// </summary>
    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty = BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), default(MapType));

        public MapType MapType
        {
            get { return (MapType)GetValue(MapTypeProperty); }
            set { SetValue(MapTypeProperty, value); }
        }

        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan;
            OnPropertyChanged(nameof(VisibleRegion));
        }
    }
}
