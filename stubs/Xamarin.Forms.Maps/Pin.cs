// Stands in for Xamarin.Forms.Maps' Pin (a marker on the map).
namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// A labelled marker at a position.
    /// </summary>
    public class Pin : Element
    {
        public PinType Type { get; set; }

        public Position Position { get; set; }

        public string Label { get; set; }
    }
}
