// Stands in for Xamarin.Forms.Maps' PinType (what a map pin marks).
namespace Xamarin.Forms.Maps
{
    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }
}
