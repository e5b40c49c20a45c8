using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One product of a mix and its rate.
    /// </summary>
    public class ProductMixComponent
    {
        public Product Product { get; set; }

        public VariableNumber SolutionRate { get; set; }
    }
}
