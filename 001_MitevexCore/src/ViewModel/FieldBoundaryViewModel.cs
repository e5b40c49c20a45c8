using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// A field's boundary: its geo file layer of type "boundary".
    /// </summary>
    public class FieldBoundaryViewModel : GeoFileLayerViewModel
    {
        public FieldBoundaryViewModel(GeoFileLayer model) : base(model)
        {
        }

        /// <summary>
        /// The boundary layers of the field in the crop year; an empty list when it has none.
        /// </summary>
        public static List<FieldBoundaryViewModel> GetAllByFieldId(int fieldId, int cropYear)
        {
            return GeoFileLayer.GetLayersKmlLayers(fieldId, cropYear)
                .Where(x => x.gly_type != null && x.gly_type.ToLower() == "boundary")
                .Select(x => new FieldBoundaryViewModel(x)).ToList();
        }
    }
}
