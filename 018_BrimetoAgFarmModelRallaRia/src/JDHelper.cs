/*
 * Turns card-model data into farm-model values. It looks up defined-type members by domain ID and
 * an integer or string tag, wraps a number and a unit-of-measure string into a VariableNumber,
 * maps legacy crop tags to crop names, and converts boundary streams into one MultiPolygon per
 * field. ProcessBoundaries drives ProcessBoundary: each stream is imported, converted and then
 * released, and the results collect in a single dictionary keyed by field ID. The class keeps no
 * state of its own; it only reads the RepresentationManager and UnitSystemManager singletons.
 */
using System;
using System.Collections.Generic;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public static class JDHelper
    {
        /// <summary>
        /// The domain's representation is cast to DefinedRepresentation, so a domain ID whose
        /// representation is of another kind fails with an InvalidCastException. The integer tag
        /// then indexes that representation's enumeration members.
        /// </summary>
        public static DefinedTypeValue CreateDefinedType(int domainID, int domainTag)
        {
            var representation =
                (DefinedRepresentation)RepresentationManager.Instance.Representations[domainID];
            var representationMember = representation.EnumerationMembers[domainTag];
            return new DefinedTypeValue(representation, representationMember);
        }

        /// <summary>
        /// No conversion happens here. The acres value is stored as is under the unit that units
        /// names, so 40.0 stays 40.0, and the caller must pass the unit the number is already in.
        /// The domain tag is fixed at 10.
        /// </summary>
        public static VariableNumber CreateFieldArea(double acres, string units)
        {
            return CreateVariableNumber(10, units, acres);
        }

        /// <summary>
        /// The unit is resolved by looking its string up in UnitSystemManager, so uom must be a
        /// string that manager knows, such as the constants in JDUnits.
        /// </summary>
        public static VariableNumber CreateVariableNumber(int repDomainTag, string uom, double num)
        {
            return new VariableNumber(repDomainTag, new BaseNumber(num, UnitSystemManager.Instance.UnitOfMeasures[uom]));
        }

        /// <summary>
        /// Same lookup as CreateDefinedType, but the enumeration member is found by a string tag
        /// instead of an integer.
        /// </summary>
        public static DefinedTypeValue CreateDefinedTypeValue(int domainID, string domainTag)
        {
            var representation =
                (DefinedRepresentation)RepresentationManager.Instance.Representations[domainID];
            var representationMember = representation.EnumerationMembers[domainTag];
            return new DefinedTypeValue(representation, representationMember);
        }

        /// <summary>
        /// Many tags share one name; for example 2, 33, 34 and 35 all return "Barley", and 76 and
        /// 95 both return "Annual Ryegrass". Closely related crops stay distinct: 6 gives "Corn",
        /// 83 "Maize" and 175 "Sweet Corn", and 26 gives "Wheat" while 28 gives "Winter Wheat".
        /// Callers must handle null.
        /// </summary>
        public static string GetNamebyLegacyTag(int legacyTag)
        {
            // -1 returns null before the switch, which is the same result the default branch gives
            // any unlisted tag.
            if (legacyTag == -1) return null;

            switch (legacyTag)
            {
                case 1: return "Alfalfa";
                case 76:
                case 95: return "Annual Ryegrass";
                case 159: return "Apples";
                case 162: return "Apricots";
                case 49: return "Asparagus";
                case 2:
                case 33:
                case 34:
                case 35: return "Barley";
                case 3:
                case 4:
                case 60:
                case 80:
                case 89:
                case 121:
                case 139:
                case 146:
                case 173:
                case 174: return "Beans";
                case 51:
                case 79:
                case 118: return "Beets";
                case 53: return "Broad Beans";
                case 54: return "Broccoli";
                case 55: return "Brussell Sprouts";
                case 56: return "Buckwheat";
                case 57:
                case 65:
                case 86:
                case 90:
                case 119:
                case 125:
                case 143:
                case 147: return "Cabbage";
                case 176: return "Canary Seed";
                case 170: return "Cantaloupe";
                case 58: return "Caraway";
                case 59: return "Carrots";
                case 61: return "Cauliflower";
                case 62:
                case 144: return "Celery";
                case 31: return "Chickpeas";
                case 64:
                case 116: return "Chicory";
                case 66: return "Clover";
                case 48: return "Cotton";
                case 70: return "Crambe";
                case 71:
                case 81: return "Cucumber";
                case 73: return "Dill";
                case 5: return "Canola";
                case 6:
                case 15:
                case 16:
                case 36:
                case 39: return "Corn";
                case 77: return "Evening Primrose";
                case 142: return "Fennel";
                case 88:
                case 120: return "Fescue";
                case 7: return "Flax";
                case 151:
                case 152:
                case 153:
                case 154:
                case 155:
                case 156:
                case 157:
                case 158: return "Flowers";
                case 82: return "Ginseng";
                case 8:
                case 74:
                case 78:
                case 84:
                case 85:
                case 131: return "Grass";
                case 91: return "Hemp";
                case 92: return "Hops";
                case 97: return "Kale";
                case 98: return "Leek";
                case 165: return "Lemon";
                case 94:
                case 99: return "Lettuce";
                case 100: return "Lucerne";
                case 9: return "Lentils";
                case 32:
                case 101: return "Lupin";
                case 83: return "Maize";
                case 10: return "Millet";
                case 11: return "Mustard";
                case 108:
                case 166: return "Nuts";
                case 12:
                case 37: return "Oats";
                case 168: return "Olive";
                case 105:
                case 130: return "Onion";
                case 164: return "Oranges";
                case 107: return "Parsley";
                case 161: return "Peaches";
                case 160: return "Pears";
                case 13:
                case 14:
                case 38:
                case 87:
                case 102: return "Peas";
                case 169: return "Peppers";
                case 112:
                case 113:
                case 114:
                case 127: return "Potatoes";
                case 115: return "Pumpkins";
                case 117:
                case 122: return "Radish";
                case 17:
                case 40:
                case 47: return "Rapeseed";
                case 18:
                case 19: return "Rice";
                case 20:
                case 41: return "Rye";
                case 21: return "Safflower";
                case 129: return "Shallot";
                case 22: return "Sorghum";
                case 132: return "Spinach";
                case 124: return "Spring Mix Greens";
                case 133: return "Strawberries";
                case 23: return "Soybeans";
                case 172: return "Squash";
                case 134:
                case 135:
                case 137: return "Sugar Beets";
                case 136: return "Sugarcane";
                case 24:
                case 25:
                case 42:
                case 43: return "Sunflowers";
                case 175: return "Sweet Corn";
                case 111: return "Sweet Potato";
                case 140: return "Tobacco";
                case 141: return "Tomato";
                case 44: return "Triticale";
                case 138: return "Turnip";
                case 26:
                case 27:
                case 30:
                case 45: return "Wheat";
                case 28:
                case 29:
                case 46: return "Winter Wheat";
                default: return null;
            }
        }

        /// <summary>
        /// Each boundary stream is cast to IFieldImportExportStream, so a stream of another type
        /// throws. Streams whose Boundary is null after import are skipped. The result is empty
        /// when there are no boundary streams.
        /// </summary>
        public static Dictionary<Guid, MultiPolygon> ProcessBoundaries(RcdCardModel model)
        {
            var fieldBoundaryLookUp = new Dictionary<Guid, MultiPolygon>();
            var boundaryStreams = model.GetStreams(TargetStreamType.BoundaryStream);
            foreach (var boundaryStream in boundaryStreams)
            {
                var rcdBoundary = (IFieldImportExportStream)boundaryStream;
                // Import has to run before Boundary is read; the boundary is only available after
                // it.
                rcdBoundary.Import();
                if (rcdBoundary.Boundary != null)
                {
                    ProcessBoundary(rcdBoundary.Boundary, fieldBoundaryLookUp);
                }
                // Release runs for every stream once it has been processed, including streams that
                // had no boundary.
                rcdBoundary.Release();
            }
            return fieldBoundaryLookUp;
        }

       /// <summary>
       /// Walks three nested cursors, shape, part and point. Each shape becomes a Polygon, each
       /// part a Line, and each point a Point. For example, a layer of two shapes, the first with
       /// three parts, yields a MultiPolygon of two Polygons, the first holding three Lines.
       /// </summary>
       private static void ProcessBoundary(IBoundary boundary,
           Dictionary<Guid, MultiPolygon> fieldBoundaryLookUp)
       {
           var boundaryFieldID = boundary.FieldID;
           // Every level resets its cursor before its MoveToNext loop, so the walk starts at the
           // first shape, part or point even if the layer was iterated earlier.
           boundary.ShapeLayer.ResetShapeCursor();
           var Boundary =new MultiPolygon();
           while (boundary.ShapeLayer.MoveToNextShape())
           {
               var shape = boundary.ShapeLayer.CurrentShape;
               shape.ResetPartCursor();
               var polygon=new Polygon();
                while (shape.MoveToNextPart())
                {
                    var part = shape.CurrentPart;
                    part.ResetPointCursor();
                    var nPoly=new Line();
                    while (part.MoveToNextPoint())
                   {
                       var point = part.CurrentPoint;
                       var xCoordinate = point.X; //get X Coordinate
                       var yCoordinate = point.Y; //get Y Coordinate
                       // X becomes Longitude and Y becomes Latitude. Each value is read in its own
                       // source unit of measure, so no conversion to a common unit happens here.
                       var p = new Point {Longitude = xCoordinate.GetValue(xCoordinate.SourceUnitOfMeasure),Latitude = yCoordinate.GetValue(yCoordinate.SourceUnitOfMeasure) };
                       nPoly.Add(p);
                   }
                    polygon.Add(nPoly);
               }
               Boundary.Add(polygon);
           }
           // Dictionary.Add throws ArgumentException if this FieldID is already present, for
           // example when two streams carry boundaries for the same field. A boundary with no
           // shapes is still stored, as an empty MultiPolygon.
           fieldBoundaryLookUp.Add(boundaryFieldID, Boundary);
       }
    }
}
