using System;
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One cell of a raster grid: a product or a list of rates.
    /// </summary>
    public class RasterGridCell
    {
        public Guid? ProductId { get; set; }

        public List<VariableNumber> Values { get; set; }
    }
}
