/*
 * Two value wrappers share a Representation string: one holds a double with its source unit, the
 * other holds a string value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class RepresentationValue
    {
        public string Representation { get; set; }
    }

    public class VariableNumberRepresentation: RepresentationValue
    {
        public double Value { get; set; }
        /// <summary>
        /// SourceUnit is free text, and nothing here converts Value into another unit.
        /// </summary>
        public string SourceUnit { get; set; }
    }

    public class DefinedValueRepresentation : RepresentationValue
    {
        public string Value { get; set; }
    }
}
