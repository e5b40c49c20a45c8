/*
 * Crop object with an optional MasterCrop value and a free-text Subcrop.
 */
using System;

namespace Brimeto.Ag.FarmModel
{
    public class Crop : BaseObject
    {
        public Crop(string key) : base(key) { }

        public MasterCrop? MasterCrop { get; set; }

        public String Subcrop { get; set; }
    }
}
