/*
 * A key/value pair whose value is typed as Object, so value types are boxed when stored.
 */
using System;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Property
    {
        public String Key { get; set; }
        public Object Value { get; set; }
    }
}
