// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the setup stream of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;

namespace RallaRia.EIC.Models.RCD
{
    public interface ISetupStream : IRcdStream
    {
        string CardPath { get; }

        ISetup Setup { get; set; }

        /// <summary>Writes the setup to the card.</summary>
        void Export();
    }
}
