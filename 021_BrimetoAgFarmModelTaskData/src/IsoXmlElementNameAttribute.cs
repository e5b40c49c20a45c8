/*
 * Attribute that carries an element name string, set once by the constructor and read-only
 * afterwards.
 */
using System;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class IsoXmlElementNameAttribute : System.Attribute
    {
        public IsoXmlElementNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
