// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a profile (one user setup) on a card.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models
{
    public class Profile
    {
        public Profile(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
