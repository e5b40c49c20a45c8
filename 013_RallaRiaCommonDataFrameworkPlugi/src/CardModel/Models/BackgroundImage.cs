/*
 * Holds one background picture both as a Bitmap and as raw bytes in an ImageByteArray, along with
 * a list of Legend entries; the two image forms are set independently.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class BackgroundImage
    {
        public Bitmap Image { get; set; }
        public List<Legend> Legends { get; set; }
        public ImageByteArray ImageByteArray { get; set; }
    }
}
