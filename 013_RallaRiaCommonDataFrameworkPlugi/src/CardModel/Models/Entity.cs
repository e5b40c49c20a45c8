/*
 * Base for the card models. It holds the property list, the last-modified time, name, active flag
 * and source node that every entity shares.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Entity
    {
        public List<Property> Properties { get; set; }
        public DateTime LastModified { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public string SourceNode { get; set; }
    }
}
