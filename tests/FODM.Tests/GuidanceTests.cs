/*
 * Builds guidance domains in code, exports them to XML and imports them back, then checks pattern
 * types, order, fields and properties. MakeDomain supplies the same five patterns to every test
 * that needs them: AB, A-plus, pivot, a fixed curve and a one-point contour. The ImportXml tests
 * round-trip through a fresh domain and check that unrecognized XML is rejected. The ImportXmlFile
 * and ImportXmlEx tests check that a file import replaces what the domain held, drops the contour,
 * and lets keyless properties overwrite each other. Every test builds its own domain, and the temp
 * file is deleted in a finally block.
 */
using System.IO;
using System.Linq;
using FODM.Guidance;
using FODM.Guidance.Patterns;
using FODM.GuidanceEx;
using MapShots.COM.FODM;

namespace FODM.Tests
{
    public class GuidanceTests
    {
        private static fgDomain MakeDomain()
        {
            var domain = new fgDomain();
            // The name and the property value contain & and <, so the round-trip assertions below
            // pass only if export escapes them and import restores them.
            var ab = new fgABPattern(-96.7, 40.8, -96.69, 40.81) { Key = "ab", Name = "A & B", Offset = -1.5, Width = 12.25 };
            ab.Properties.Create("Operator", "Operator name", "J <Smith>");
            domain.Patterns.Add(ab);
            domain.Patterns.Add(new fgAPlusPattern(-96.7, 40.8, 87.5) { Key = "aplus" });
            domain.Patterns.Add(new fgPivotPattern(-96.7, 40.8, -96.7, 40.801) { Key = "pivot" });
            var curve = new fgCurvePattern { Key = "curve" };
            // Marking the curve fixed is what makes both import paths report it as FixedCurve
            // rather than a plain curve.
            curve.SetIsFixed(true);
            curve.AddPoint(-96.7, 40.8);
            curve.AddPoint(-96.699, 40.8005);
            domain.Patterns.Add(curve);
            // The contour gets a single point; the ImportXmlFile test expects this pattern to be
            // skipped.
            var contour = new fgContourPattern { Key = "contour" };
            contour.AddPoint(-96.7, 40.8);
            domain.Patterns.Add(contour);
            return domain;
        }

        [Fact]
        public void ExportedXmlImportsBackToTheSamePatterns()
        {
            string xml = MakeDomain().ExportXml();

            var imported = new fgDomain();
            Assert.True(imported.ImportXml(xml));

            // The expected array fixes the import order to the order the patterns were added in
            // MakeDomain.
            Assert.Equal(new[] { fgPatternTypes.AB, fgPatternTypes.APlus, fgPatternTypes.Pivot, fgPatternTypes.FixedCurve, fgPatternTypes.Contour },
                ((fgPatterns)imported.Patterns).Select(p => p.PatternType));
            // The pattern was added with key "ab" but is fetched as "AB", so this relies on the
            // collection's indexer accepting that name.
            var ab = (fgABPattern)imported.Patterns["AB"];
            Assert.Equal("A & B", ab.Name);
            Assert.Equal(-1.5, ab.Offset);
            Assert.Equal(-96.69, ab.B.X);
            Assert.Equal("J <Smith>", ab.Properties["Operator"].Value);
            Assert.Equal("Operator name", ab.Properties["Operator"].Name);
            Assert.Equal(2, ((fgCurvePattern)imported.Patterns["curve"]).Count);
            // Re-exporting must give exactly the first XML string, so nothing written by export
            // may be lost or reordered by import.
            Assert.Equal(xml, imported.ExportXml());
        }

        [Fact]
        public void UnknownPatternTypeFailsTheImport()
        {
            var domain = new fgDomain();
            // "PatternABLine" is not a type the importer accepts, so the whole import returns
            // false; the second call has no Patterns element and fails too.
            Assert.False(domain.ImportXml("<Guidance><Boundaries/><Patterns><Pattern type=\"PatternABLine\"><Key>x</Key></Pattern></Patterns></Guidance>"));
            Assert.False(domain.ImportXml("<Guidance><Boundaries/></Guidance>"));
        }

        [Fact]
        public void GuidanceExImportsAFileIntoAClearedDomain()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, MakeDomain().ExportXml());
                var domain = new fgDomain();
                // The "old" pattern is absent from the expected keys, which shows the file import
                // clears the domain before loading.
                domain.Patterns.Add(new fgABPattern { Key = "old" });

                Assert.True(domain.ImportXmlFile(file));

                // 006 knows no contour pattern, so that one is skipped; the rest keep their types.
                Assert.Equal(new[] { "ab", "aplus", "pivot", "curve" }, ((fgPatterns)domain.Patterns).Select(p => p.Key));
                Assert.Equal(fgPatternTypes.FixedCurve, domain.Patterns["curve"].PatternType);
                Assert.Equal(87.5, ((fgAPlusPattern)domain.Patterns["aplus"]).Heading);
                IfoProperties properties = domain.Patterns["ab"].Properties;
                Assert.Single(properties.Cast<IfoProperty>());
                Assert.Equal("J <Smith>", properties["Operator"].Value);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GuidanceExPropertiesWithoutKeyShareTheEmptyKey()
        {
            var domain = new fgDomain();
            Assert.True(domain.ImportXmlEx("<Guidance><Patterns><Pattern type=\"AB\"><Key>ab</Key><Properties>"
                + "<Property><Value>1</Value></Property><Property><Value>2</Value></Property>"
                + "<Property><Key>k</Key><Name>Kay</Name><Value>3</Value></Property></Properties></Pattern></Patterns></Guidance>"));

            IfoProperties properties = domain.Patterns["ab"].Properties;
            // Both keyless properties land under the empty key, and the later value "2" wins, so
            // the count is two, not three.
            Assert.Equal("2", properties[""].Value);
            Assert.Equal("3", properties["k"].Value);
            Assert.Equal("Kay", properties["k"].Name);
            Assert.Equal(2, properties.Cast<IfoProperty>().Count());
        }
    }
}
