// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the boundary stream of a field.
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
    public class FieldImportExportStream : IFieldImportExportStream
    {
        private readonly CardFile _file;
        private readonly Guid _fieldId;

        public FieldImportExportStream(CardFile file, Guid fieldId)
        {
            _file = file;
            _fieldId = fieldId;
        }

        public IBoundary Boundary { get; set; }

        public void Import()
        {
            Boundary = _file.Load().Boundaries.FirstOrDefault(b => b.FieldID == _fieldId);
        }

        /// <summary>
        /// Replaces the field's boundary on the card.
        /// </summary>
        public void Export()
        {
            var document = _file.Load();
            document.Boundaries.RemoveAll(b => b.FieldID == _fieldId);
            if (Boundary != null) document.Boundaries.Add(Boundary);
            _file.Save(document);
        }

        public void Release()
        {
            Boundary = null;
        }
    }
}
