/*
 * Packs an RGB color into one uint, with red in bits 16–23, green in bits 8–15, blue in bits 0–7
 * and the top byte zero. R, G and B unpack it by shift and mask, and equality and hashing use the
 * packed value. Example: (255, 128, 0) packs to 0xFF8000.
 */
namespace Brimeto.Ag.FarmModel
{
    public struct Color
    {
        private const int RedShift = 16;
        private const int GreenShift = 8;
        private const int BlueShift = 0;

        private uint _value;

        public Color(byte r, byte g, byte b)
        {
            _value = ((uint)r << RedShift) | ((uint)g << GreenShift) | b;
        }

        public byte R => (byte)((_value >> RedShift) & byte.MaxValue);

        public byte G => (byte)((_value >> GreenShift) & byte.MaxValue);

        public byte B => (byte)((_value >> BlueShift) & byte.MaxValue);

        public override bool Equals(object obj)
        {
            return obj != null && obj is Color && this == (Color)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static bool operator ==(Color a, Color b)
        {
            return a._value == b._value;
        }

        public static bool operator !=(Color a, Color b)
        {
            return !(a._value == b._value);
        }
    }
}
