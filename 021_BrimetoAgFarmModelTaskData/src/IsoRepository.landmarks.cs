/*
 * Converts landmarks into ISO part-field geometry and adds the results to the given part field.
 * Each landmark's type is first mapped to a line-string or point type, and its geometry is then
 * handed to CreateIsoLineString or CreateIsoPoint. A multi-part geometry yields one entry per
 * part, each with a numbered name. A landmark whose geometry is not the kind the method handles
 * adds nothing.
 */
namespace Brimeto.Ag.FarmModel.TaskData {
    using System.Collections.Generic;
    using Spatial;

    internal partial class IsoRepository {
        /// <summary>
        /// Writes line landmarks as field line strings; the counterpart of AddFieldLines.
        /// </summary>
        private void SetFieldLineStrings(IsoPartField isoPartField, IEnumerable<Landmark> landmarks) {
            foreach (var landmark in landmarks) {
                // The UNKNOWN starting value is always replaced, because every switch branch,
                // including default, assigns a type.
                var lineType = IsoLinestringType.UNKNOWN;
                switch (landmark.Type) {
                    case LandmarkType.Fence:
                        lineType = IsoLinestringType.Fence;
                        break;
                    case LandmarkType.Flag:
                        lineType = IsoLinestringType.Flag;
                        break;
                    case LandmarkType.TramLine:
                        lineType = IsoLinestringType.TramLine;
                        break;
                    case LandmarkType.SamplingRoute:
                        lineType = IsoLinestringType.SamplingRoute;
                        break;
                    case LandmarkType.Drainage:
                        lineType = IsoLinestringType.Drainage;
                        break;
                    case LandmarkType.Obstacle:
                        lineType = IsoLinestringType.Obstacle;
                        break;
                    case LandmarkType.Path:
                        // Path maps to PolygonInterior, and every type not listed above falls to
                        // PolygonExterior.
                        lineType = IsoLinestringType.PolygonInterior;
                        break;
                    default:
                        lineType = IsoLinestringType.PolygonExterior;
                        break;
                }

                // Only Line and MultiLine geometries are written. A point geometry, or a null one,
                // fails both type tests, so that landmark is silently skipped.
                if (landmark.Geometry is Line) {
                    isoPartField.AddLinestring(CreateIsoLineString(landmark.Geometry as Line, lineType, landmark.Name));
                } else if (landmark.Geometry is MultiLine) {
                    // The counter starts at 1 and is appended to the name. For example, a two-part
                    // line named "Ditch" yields "Ditch1" and "Ditch2", while a single Line keeps
                    // its name unchanged.
                    int count = 1;
                    foreach (var line in (landmark.Geometry as MultiLine)) {
                        isoPartField.AddLinestring(CreateIsoLineString(line, lineType, landmark.Name + count++));
                    }
                }
            }
        }

        /// <summary>
        /// Writes point landmarks as field points; the counterpart of AddFieldPoints.
        /// </summary>
        private void SetFieldPoints(IsoPartField isoPartField, IEnumerable<Landmark> landmarks) {
            foreach (var landmark in landmarks) {
                var pointType = IsoPointType.UNKNOWN;
                // This mapping differs from the line mapping: Flag and Obstacle appear in both,
                // but FieldReferencePoint becomes PartfieldReferencePoint.
                switch (landmark.Type) {
                    case LandmarkType.Flag:
                        pointType = IsoPointType.Flag;
                        break;
                    case LandmarkType.FieldAccess:
                        pointType = IsoPointType.FieldAccess;
                        break;
                    case LandmarkType.Storage:
                        pointType = IsoPointType.Storage;
                        break;
                    case LandmarkType.Obstacle:
                        pointType = IsoPointType.Obstacle;
                        break;
                    case LandmarkType.FieldReferencePoint:
                        pointType = IsoPointType.PartfieldReferencePoint;
                        break;
                    case LandmarkType.Homebase:
                        pointType = IsoPointType.Homebase;
                        break;
                    default:
                        // Types with no point equivalent, such as Fence, TramLine or Path, are
                        // written as Other rather than dropped.
                        pointType = IsoPointType.Other;
                        break;
                }

                // Only Point and MultiPoint geometries are written, and any other geometry leaves
                // the part field unchanged.
                if (landmark.Geometry is Point) {
                    isoPartField.AddPoint(CreateIsoPoint(landmark.Geometry as Point, pointType, landmark.Name));
                } else if (landmark.Geometry is MultiPoint) {
                    // Parts are numbered from 1 in enumeration order, the same way multi-line
                    // names are built.
                    int count = 1;
                    foreach (var point in (landmark.Geometry as MultiPoint)) {
                        isoPartField.AddPoint(CreateIsoPoint(point, pointType, landmark.Name + count++));
                    }
                }
            }
        }
    }
}
