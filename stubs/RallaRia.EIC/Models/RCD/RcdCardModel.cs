// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the card model of one profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.ModelsImpl;
using System.Collections.Generic;
using System.Linq;
using System;

namespace RallaRia.EIC.Models.RCD
{
    /// <summary>
    /// The content of the profile selected when the model was created.
    /// </summary>
    public class RcdCardModel
    {
        private readonly CardFile _file;

        public RcdCardModel(CardFile file)
        {
            _file = file;
            SetupStream = new SetupStream(file);
        }

        public ISetupStream SetupStream { get; private set; }

        public IEnumerable<IRcdStream> GetStreams(TargetStreamType type)
        {
            var document = _file.Load();
            switch (type)
            {
                case TargetStreamType.LogStream:
                    return document.LogStreams.Cast<IRcdStream>().ToList();
                case TargetStreamType.BoundaryStream:
                    return document.Boundaries.Select(b => (IRcdStream)new FieldImportExportStream(_file, b.FieldID)).ToList();
                default:
                    return new List<IRcdStream>();
            }
        }
    }
}
