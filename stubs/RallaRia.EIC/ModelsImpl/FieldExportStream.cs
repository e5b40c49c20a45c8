// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the prescription and variety layer stream of a field.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class FieldExportStream : IFieldExportStream
    {
        private readonly CardFile _file;
        private readonly Guid _fieldId;
        private readonly HashSet<object> _written = new HashSet<object>();

        public FieldExportStream(CardFile file, Guid fieldId)
        {
            _file = file;
            _fieldId = fieldId;
        }

        public List<IPrescriptionLayer> PrescriptionLayers { get; private set; } = new List<IPrescriptionLayer>();

        public IVarietyLocatorLayer VarietyLocatorLayer { get; set; }

        public bool IsValid
        {
            get { return PrescriptionLayers.Any(l => l.RasterLayer != null) || VarietyLocatorLayer?.RasterLayer != null; }
        }

        public void Export()
        {
            var document = _file.Load();
            foreach (var layer in PrescriptionLayers.Where(l => _written.Add(l)))
                document.PrescriptionLayers.Add(layer);
            if (VarietyLocatorLayer != null && _written.Add(VarietyLocatorLayer))
            {
                document.VarietyLocatorLayers.RemoveAll(l => l.FieldID == _fieldId);
                document.VarietyLocatorLayers.Add(VarietyLocatorLayer);
            }
            _file.Save(document);
        }
    }
}
