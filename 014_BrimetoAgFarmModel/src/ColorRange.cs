/*
 * One legend entry: a minimum-to-maximum value span mapped to a Color.
 */
namespace Brimeto.Ag.FarmModel
{
    public class ColorRange
    {
        public double MinimumValue { get; set; }

        public double MaximumValue { get; set; }

        public Color Color { get; set; }
    }
}
