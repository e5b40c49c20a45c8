using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// Converts values between units of one dimension.
    /// </summary>
    public class UnitOfMeasureConverter
    {
        private UnitOfMeasureConverter()
        {
        }

        /// <summary>
        /// Units convert by their own scales, so the converter needs no unit table; the one
        /// given may be null.
        /// </summary>
        public static UnitOfMeasureConverter Create(UnitSystemManager unitSystemManager)
        {
            return new UnitOfMeasureConverter();
        }

        /// <summary>
        /// For example, 8 in qt1ac-1 gives 2 in gal1ac-1.
        /// </summary>
        public double Convert(UnitOfMeasure source, UnitOfMeasure target, double value)
        {
            return source.ConvertTo(target, value);
        }
    }
}
