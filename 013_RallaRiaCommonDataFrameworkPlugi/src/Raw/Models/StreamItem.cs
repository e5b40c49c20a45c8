/*
 * A named stream holding a list of samples of one SampleBase-derived type.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class StreamItem<T> where T : SampleBase
    {
        public string Name { get; set; }
        public List<T> Samples { get; set; }
    }
}
