// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a task (work order).
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface ITask : INamedItem
    {
        string Comment { get; set; }

        IOperator Operator { get; set; }

        IMachine Machine { get; set; }

        List<IImplement> Implements { get; set; }
    }
}
