namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Which variety goes in the shape with a given lookup id.
    /// </summary>
    public class VarietyInfo
    {
        public int ShapeLookupId { get; set; }

        public CropVariety Variety { get; set; }
    }
}
