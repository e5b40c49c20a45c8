/*
 * Maps colours to and from one-byte palette indices: 0x00 to 0x0F hold sixteen named colours, and
 * 0x10 onward hold a 6×6×6 cube whose channels step by 51. FromColor snaps each channel to that
 * grid and looks up the result by value; ToColor indexes the table directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal static class TaskDataColorPalette
    {
        public static readonly Color BLACK = new Color(0x00, 0x00, 0x00);
        public static readonly Color WHITE = new Color(0xFF, 0xFF, 0xFF);
        public static readonly Color GREEN = new Color(0x00, 0x99, 0x00);
        public static readonly Color TEAL = new Color(0x00, 0x99, 0x99);
        public static readonly Color MAROON = new Color(0x99, 0x00, 0x00);
        public static readonly Color PURPLE = new Color(0x99, 0x00, 0x99);
        public static readonly Color OLIVE = new Color(0x99, 0x99, 0x00);
        public static readonly Color SILVER = new Color(0xCC, 0xCC, 0xCC);
        public static readonly Color GREY = new Color(0x99, 0x99, 0x99);
        public static readonly Color BLUE = new Color(0x00, 0x00, 0xFF);
        public static readonly Color LIME = new Color(0x00, 0xFF, 0x00);
        public static readonly Color CYAN = new Color(0x00, 0xFF, 0xFF);
        public static readonly Color RED = new Color(0xFF, 0x00, 0x00);
        public static readonly Color MAGENTA = new Color(0xFF, 0x00, 0xFF);
        public static readonly Color YELLOW = new Color(0xFF, 0xFF, 0x00);
        public static readonly Color NAVY = new Color(0x00, 0x00, 0x99);

        /// <summary>
        /// Built once by the static initializer and only read afterwards.
        /// </summary>
        private static Dictionary<byte, Color> _palette = InitializePalette();

        private static Dictionary<byte, Color> InitializePalette()
        {
            Dictionary<byte, Color> palette = new Dictionary<byte, Color>();

            palette.Add(0x00, BLACK);
            palette.Add(0x01, WHITE);
            palette.Add(0x02, GREEN);
            palette.Add(0x03, TEAL);
            palette.Add(0x04, MAROON);
            palette.Add(0x05, PURPLE);
            palette.Add(0x06, OLIVE);
            palette.Add(0x07, SILVER);
            palette.Add(0x08, GREY);
            palette.Add(0x09, BLUE);
            palette.Add(0x0A, LIME);
            palette.Add(0x0B, CYAN);
            palette.Add(0x0C, RED);
            palette.Add(0x0D, MAGENTA);
            palette.Add(0x0E, YELLOW);
            palette.Add(0x0F, NAVY);

            // Each channel takes 0, 51, 102, 153, 204 and 255, giving 216 entries at indices 0x10
            // through 0xE7 (16 + 216 − 1 = 231), so the byte index never overflows. Some cube
            // colours repeat named ones, such as black at both 0x00 and 0x10.
            Byte index = 0x10;
            for (short r = 0; r <= 255; r += 51)
            {
                for (short g = 0; g <= 255; g += 51)
                {
                    for (short b = 0; b <= 255; b += 51)
                    {
                        palette.Add(index, new Color((byte)r, (byte)g, (byte)b));
                        index++;
                    }
                }
            }

            return palette;
        }

        /// <summary>
        /// Rounds a channel to the nearest multiple of 51 by scanning the intervals [0,51] through
        /// [204,255]. Example: 76 lies between 51 and 102 with d1 = 25 and d2 = 26, so it rounds
        /// down to 51, while 77 gives d1 = 26 and d2 = 25 and rounds up to 102. Because d1 + d2 =
        /// 51 is odd, ties cannot occur.
        /// </summary>
        private static byte RoundValue(byte value)
        {
            for (byte b1 = 0; b1 < 255; b1 += 51)
            {
                byte b2 = (byte)(b1 + 51);

                if (value == b1)
                {
                    return b1;
                }
                if (value == b2)
                {
                    return b2;
                }
                if (value > b1 && value < b2)
                {
                    int d1 = value - b1;
                    int d2 = b2 - value;
                    if (d1 >= d2)
                    {
                        return b2;
                    }
                    else
                    {
                        return b1;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the key of the first entry in the dictionary's enumeration whose colour compares
        /// equal to the rounded colour; if none matches, the default key 0 is returned.
        /// </summary>
        internal static byte FromColor(Color color)
        {
            var roundedColor = new Color(RoundValue(color.R), RoundValue(color.G), RoundValue(color.B));

            return _palette.FirstOrDefault(o => o.Value == roundedColor).Key;
        }

        /// <summary>
        /// Indices above 0xE7 have no entry, so the dictionary indexer throws KeyNotFoundException
        /// for them.
        /// </summary>
        internal static Color ToColor(byte index)
        {
            return _palette[index];
        }

    }
}
