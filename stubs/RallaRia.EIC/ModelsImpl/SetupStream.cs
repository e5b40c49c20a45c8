// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the setup stream of a card profile.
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
    public class SetupStream : ISetupStream
    {
        private readonly CardFile _file;

        public SetupStream(CardFile file)
        {
            _file = file;
        }

        public string CardPath
        {
            get { return _file.FilePath; }
        }

        public ISetup Setup { get; set; }

        public void Import()
        {
            Setup = _file.Load().Setup ?? new Setup();
        }

        public void Export()
        {
            var document = _file.Load();
            document.Setup = Setup;
            _file.Save(document);
        }

        public void Release()
        {
            Setup = null;
        }
    }
}
