/*
 * Client object: a keyed BaseObject with no extra members.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Client : BaseObject
    {
        public Client(string key) : base(key) { }
    }
}
