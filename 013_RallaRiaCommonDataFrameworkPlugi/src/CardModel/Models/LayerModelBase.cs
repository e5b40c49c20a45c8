
/*
 * Declares a reference layer that holds an aerial image, a background image and a tagged entity;
 * two Legend subtypes, one for text entries and one for numeric ranges; and a Flag entity with no
 * members.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ReferenceLayer : SpatialItem
    {
        public ImageByteArray AerialImage { get; set; }

        public BackgroundImage BackgroundImage { get; set; }

        public UniqueEntity TaggedEntity { get; set; }
    }

    public class StringLegend : Legend
    {
        public string Text { get; set; }
    }

    public class RangedLegend : Legend
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }
    }

    public class Flag : UniqueEntity
    {
    }
}
