/*
 * Legend made of a list of value ranges with colors, plus an optional DefaultColor; Ranges starts
 * empty.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class ColorLegend
    {
        public ColorLegend()
        {
            Ranges = new List<ColorRange>();
        }

        public Color? DefaultColor { get; set; }

        public List<ColorRange> Ranges { get; private set; }
    }
}
