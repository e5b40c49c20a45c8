/*
 * Builds, on first access to Instance, the fixed table of ten unit types and their units: first
 * scalar units, each with a scale and offset toward its type's base, then composite units parsed
 * from their codes. The order matters, because parsing a composite looks each factor up in the
 * table the scalars have already filled and casts it to ScalarUnitOfMeasure. VariableNumber finds
 * units here by code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// The table of known units, looked up by code. Composite codes are unit codes each followed
    /// by its power, with multi-letter area and volume codes in brackets: "kg1[m2]-1" is kilograms
    /// per square metre.
    /// </summary>
    public class UnitSystemManager
    {
        private static readonly Lazy<UnitSystemManager> LazyInstance = new Lazy<UnitSystemManager>(() => new UnitSystemManager());
        /// <summary>
        /// Each match is a bracketed code or a run of letters, followed by a power with an optional
        /// minus. The brackets stop a code that ends in a digit, such as m2, from losing that digit
        /// to the power. Text that matches neither form is not captured.
        /// </summary>
        private static readonly Regex ComponentPattern = new Regex(@"(\[[^\]]+\]|[A-Za-z]+)(-?\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Each code may name only scalar codes added in the constructor, and each of them needs
        /// its own power.
        /// </summary>
        private static readonly string[] CompositeCodes =
        {
            "kg1[m2]-1", "kg1ha-1", "lb1ac-1", "l1[m2]-1", "l1ha-1", "gal1ac-1", "qt1ac-1", "seeds1[m2]-1",
            "seeds1ha-1", "seeds1ac-1", "kg1sec-1", "lb1sec-1", "l1sec-1", "gal1sec-1", "m1sec-1", "km1hr-1",
            "mi1hr-1", "kg1bu-1", "lb1bu-1", "kg1[m3]-1", "kg1bale-1", "kg1count-1", "kg1bag-1"
        };

        private UnitSystemManager()
        {
            UnitTypes = new KeyedList<UnitType>(x => x.DomainID);
            UnitOfMeasures = new KeyedList<UnitOfMeasure>(x => x.DomainID);

            // The types come first so the scalars below can refer to them.
            var length = AddType("utLength", "Length");
            var area = AddType("utArea", "Area");
            var volume = AddType("utVolume", "Volume");
            var mass = AddType("utMass", "Mass");
            var time = AddType("utTime", "Time");
            var angle = AddType("utAngle", "Angle");
            var count = AddType("utCount", "Count");
            var ratio = AddType("utRatio", "Ratio");
            var temperature = AddType("utTemperature", "Temperature");
            var force = AddType("utForce", "Force");

            // The unit with scale 1 is the base of its type: metre, square metre, cubic metre,
            // kilogram, second, degree of angle, one count, a plain fraction for ratio, kelvin and
            // newton.
            AddScalar("m", length, 1);
            AddScalar("mm", length, 0.001);
            AddScalar("cm", length, 0.01);
            AddScalar("km", length, 1000);
            AddScalar("in", length, 0.0254);
            AddScalar("ft", length, 0.3048);
            AddScalar("mi", length, 1609.344);
            AddScalar("m2", area, 1);
            AddScalar("ha", area, 10000);
            AddScalar("ac", area, 4046.8564224);
            AddScalar("m3", volume, 1);
            AddScalar("l", volume, 0.001);
            AddScalar("ml", volume, 0.000001);
            AddScalar("gal", volume, 0.003785411784);
            AddScalar("qt", volume, 0.000946352946);
            AddScalar("bu", volume, 0.03523907016688);
            AddScalar("kg", mass, 1);
            AddScalar("g", mass, 0.001);
            AddScalar("mg", mass, 0.000001);
            AddScalar("t", mass, 1000);
            AddScalar("lb", mass, 0.45359237);
            AddScalar("sec", time, 1);
            AddScalar("min", time, 60);
            AddScalar("hr", time, 3600);
            AddScalar("arcdeg", angle, 1);
            // A radian is 180/π ≈ 57.2958 degrees, so the base for angles is the degree.
            AddScalar("rad", angle, 180 / Math.PI);
            AddScalar("count", count, 1);
            AddScalar("seeds", count, 1);
            AddScalar("row", count, 1);
            AddScalar("bale", count, 1);
            AddScalar("bag", count, 1);
            AddScalar("prcnt", ratio, 0.01);
            AddScalar("K", temperature, 1);
            // Celsius adds 273.15 to reach kelvin, so 20 C is 293.15 K. Fahrenheit scales by 5/9
            // and then shifts by 273.15 − 32 × 5/9, so 32 F is 273.15 K.
            AddScalar("C", temperature, 1, 273.15);
            AddScalar("F", temperature, 5.0 / 9, 273.15 - 32 * 5.0 / 9);
            AddScalar("N", force, 1);

            // Composites are parsed only after every scalar is in the table, since each factor is
            // looked up there.
            foreach (var code in CompositeCodes)
            {
                UnitOfMeasures.Add(ParseComposite(code));
            }
        }

        public static UnitSystemManager Instance
        {
            get { return LazyInstance.Value; }
        }

        public KeyedList<UnitOfMeasure> UnitOfMeasures { get; private set; }

        public KeyedList<UnitType> UnitTypes { get; private set; }

        private UnitType AddType(string domainId, string description)
        {
            var unitType = new UnitType(domainId, description);
            UnitTypes.Add(unitType);
            return unitType;
        }

        private void AddScalar(string domainId, UnitType unitType, double scale, double offset = 0)
        {
            UnitOfMeasures.Add(new ScalarUnitOfMeasure(domainId, unitType, scale, offset));
        }

        private CompositeUnitOfMeasure ParseComposite(string code)
        {
            // For "kg1[m2]-1" the matches are kg with power 1 and [m2] with power -1, and the
            // brackets are trimmed before the lookup. The sequence is lazy, but the
            // CompositeUnitOfMeasure constructor turns it into a list at once, so the lookups and
            // int.Parse run here.
            var components = ComponentPattern.Matches(code)
                .Cast<Match>()
                .Select(x => new UnitOfMeasureComponent(
                    (ScalarUnitOfMeasure)UnitOfMeasures[x.Groups[1].Value.Trim('[', ']')],
                    int.Parse(x.Groups[2].Value, CultureInfo.InvariantCulture)));
            return new CompositeUnitOfMeasure(code, components);
        }
    }
}
