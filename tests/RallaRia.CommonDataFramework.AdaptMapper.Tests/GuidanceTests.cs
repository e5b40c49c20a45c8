/*
 * Checks that AB lines, AB curves and curved tracked lines survive an export to ADAPT followed by
 * an import back. The helpers build degree-valued numbers, a bounding box and multipoint
 * geometries. The test then compares ids, tagged entities, unit-converted values, points and
 * geometry ids after the round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    public class GuidanceTests
    {
        /// <summary>
        /// Wraps a value in arc degrees under the given representation, such as latitude, longitude
        /// or heading.
        /// </summary>
        private static VariableNumber Degrees(VariableRepresentation representation, double value)
        {
            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], value);
        }

        /// <summary>
        /// A box 0.01 degree on each side, with latitude 42 to 42.01 and longitude -93 to -92.99.
        /// </summary>
        private static MBR Mbr()
        {
            return new MBR
            {
                North = Degrees(RepresentationInstanceList.vrLatitude, 42.01),
                South = Degrees(RepresentationInstanceList.vrLatitude, 42),
                East = Degrees(RepresentationInstanceList.vrLongitude, -92.99),
                West = Degrees(RepresentationInstanceList.vrLongitude, -93)
            };
        }

        /// <summary>
        /// Builds a multipoint whose points all lie on longitude -93, one at each given latitude,
        /// because Point takes longitude first. The id is what the tracked-line check later
        /// compares.
        /// </summary>
        private static Geometry MultiPoint(int id, params double[] latitudes)
        {
            return new MultiPoint { Id = id, Points = latitudes.Select(y => new Point(-93, y)).ToList() }.ToGeometry();
        }

        [Fact]
        public void GuidanceLinesAndCurves_SurviveExportAndImport()
        {
            var model = new TestModel();
            // The line is tagged to the model's field, so the import has to link it back to the
            // imported field.
            var abLine = new ABLine
            {
                Id = Guid.NewGuid(),
                Name = "Line",
                APoint = new Point(-93, 42),
                BPoint = new Point(-93, 42.01),
                // A shift of 10 ft is written in metres.
                EastShiftComponent = new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["ft"], 10),
                Heading = Degrees(RepresentationInstanceList.vrABLineHeading, 90),
                Mbr = Mbr(),
                TaggedEntity = model.Field
            };
            var abCurve = new ABCurve
            {
                Id = Guid.NewGuid(),
                Name = "Curve",
                APoint = new Point(-93, 42),
                BPoint = new Point(-93, 42.01),
                GeometryCollection = new List<Geometry> { MultiPoint(4, 42.004, 42.006) },
                Mbr = Mbr()
            };
            var curvedTrackedLine = new CurvedTrackedLine
            {
                Id = Guid.NewGuid(),
                Name = "Tracked",
                ReferenceLatitude = Degrees(RepresentationInstanceList.vrLatitude, 42),
                ReferenceLongitude = Degrees(RepresentationInstanceList.vrLongitude, -93),
                GeometryCollection = new List<Geometry> { MultiPoint(1, 42, 42.001), MultiPoint(2, 42.002, 42.003) },
                Mbr = Mbr()
            };
            // The guidance is attached after the object model is built, so it is the only guidance
            // that gets exported.
            var objectModel = model.ObjectModel();
            objectModel.SetupModel.Guidance = new Guidance
            {
                ABLines = new List<ABLine> { abLine },
                AbCurves = new List<ABCurve> { abCurve },
                CurvedTrackedLines = new List<CurvedTrackedLine> { curvedTrackedLine }
            };

            var guidance = new Importer().Map(new Exporter().Export(objectModel)).SetupModel.Guidance;

            var line = guidance.ABLines.Single();
            Assert.Equal(abLine.Id, line.Id);
            // The tagged entity comes back as the field with the same id.
            Assert.Equal(model.Field.Id, line.TaggedEntity.Id);
            // 10 ft times 0.3048 m per foot gives 3.048 m, checked to six decimals.
            Assert.Equal(3.048, line.EastShiftComponent.SourceValue, 6);
            Assert.Equal(90, line.Heading.SourceValue, 6);
            Assert.Equal(42.01, line.Mbr.North.SourceValue, 6);
            Assert.Equal(-93, line.Mbr.West.SourceValue, 6);

            var curve = guidance.AbCurves.Single();
            Assert.Equal(abCurve.Id, curve.Id);
            Assert.Equal(42.01, curve.BPoint.Latitude, 6);
            // The curve's single geometry has to come back as a MultiPoint, with its two latitudes
            // in their original order.
            var middle = Assert.IsType<MultiPoint>(curve.GeometryCollection.Single().Shape);
            Assert.Equal(new[] { 42.004, 42.006 }, middle.Points.Select(p => p.Latitude));

            var tracked = guidance.CurvedTrackedLines.Single();
            Assert.Equal(curvedTrackedLine.Id, tracked.Id);
            Assert.Equal(42, tracked.ReferenceLatitude.SourceValue, 6);
            // Geometry ids 1 and 2 come back in their original order, which shows the tracked line
            // keeps its geometries in sequence.
            Assert.Equal(new int?[] { 1, 2 }, tracked.GeometryCollection.Select(g => ((MultiPoint)g.Shape).Id));
        }
    }
}
