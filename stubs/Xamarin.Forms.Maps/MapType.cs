// Stands in for Xamarin.Forms.Maps' MapType (the base layer a map draws).
namespace Xamarin.Forms.Maps
{
    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }
}
