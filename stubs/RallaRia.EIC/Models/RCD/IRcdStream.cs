// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a stream of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD
{
    public interface IRcdStream
    {
        /// <summary>Loads the stream's data from the card.</summary>
        void Import();

        /// <summary>Drops the loaded data.</summary>
        void Release();
    }
}
