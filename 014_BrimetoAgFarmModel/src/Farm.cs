/*
 * Farm object: a keyed BaseObject linked to a Client.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Farm : BaseObject
    {
        public Farm(string key) : base(key) { }

        public Client Client { get; set; }
    }
}
