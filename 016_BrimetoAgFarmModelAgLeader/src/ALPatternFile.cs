/*
 * Copies one field's guidance data from an AgLeader file reader into the farm model. The
 * constructor uses a reader only to look up the field, then its farm and grower, and to fill the
 * display Properties. Read later stores the reader it is given in _alFileReader, makes sure the
 * file has been read, and gets or creates the model Field from the summary. It then loads the
 * boundary, pattern groups, standalone patterns and headlands, in that order. Patterns and groups
 * are always looked up before they are created, so a pattern already placed by an earlier step is
 * not added twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;
using FMGuidance = Brimeto.Ag.FarmModel.Guidance;

namespace Brimeto.Ag.FarmModel.AgLeader {
    public class ALPatternFile : ALFile {
        private AgLVFileReader _alFileReader;
        private Guid _growerId;
        private Guid _farmId;
        private Guid _fieldId;



        /// <summary>
        /// The reader passed here is used only by InitDomains and AssignProperties and is not kept;
        /// the private helpers called from Read work on the reader that Read stores.
        /// </summary>
        public ALPatternFile(string fileName, AgLVFileReader alFileReader, Guid alFieldId) {
            FileName = fileName;
            _alFileReader = null;
            _fieldId = alFieldId;

            // InitDomains must run first, because AssignProperties looks objects up by _growerId
            // and _farmId, and those stay Guid.Empty until InitDomains fills them.
            InitDomains(alFileReader);
            AssignProperties(alFileReader);
        }



        /// <summary>
        /// Walks from field to farm to grower, and takes each step only if the previous lookup
        /// found an object; with an empty field ID nothing is looked up and both IDs stay empty.
        /// </summary>
        private void InitDomains(AgLVFileReader alFileReader) {
            if (_fieldId != Guid.Empty) {
                var alField = (AgLVObjMgmtField)alFileReader.FindObject(_fieldId, AgLVObjectType.Field);
                if (alField != null) {
                    _farmId = alField.FarmID;
                    var alFarm = (AgLVObjMgmtFarm)alFileReader.FindObject(_farmId, AgLVObjectType.Farm);
                    if (alFarm != null) {
                        _growerId = alFarm.GrowerID;
                        var alGrower = (AgLVObjMgmtBusiness)alFileReader.FindObject(_growerId, AgLVObjectType.Business);
                    }
                }
            }
        }

        private void AssignProperties(AgLVFileReader alFileReader) {
            var growerObj = (AgLVObjMgmtBusiness)alFileReader.FindObject(_growerId, AgLVObjectType.Business);
            var farmObj = (AgLVObjMgmtFarm)alFileReader.FindObject(_farmId, AgLVObjectType.Farm);
            var fieldObj = (AgLVObjMgmtField)alFileReader.FindObject(_fieldId, AgLVObjectType.Field);
            string typesStr = "Pattern";
            // A field ID the reader cannot resolve gives the name "Unknown" rather than null.
            Name = fieldObj?.Name ?? "Unknown";

            Properties.Add("Type", typesStr);
            Properties.Add("Grower", growerObj.GetName());
            Properties.Add("Farm", farmObj.GetName());
            Properties.Add("Field", fieldObj.GetName());
            Properties.Add("Crop", string.Empty);
            Properties.Add("Status", string.Empty);
            Properties.Add("StartTime", string.Empty);
        }

        /// <summary>
        /// Does nothing when the reader is null, or when it has not been read yet and ReadFile then
        /// returns false.
        /// </summary>
        public override void Read(AgLVFileReader alFileReader, Summary summary, ALReaderSettings readerSettings) {
            _alFileReader = alFileReader;
            if (_alFileReader != null) {
                // Because of the short-circuit, ReadFile is called only when ReadSuccessful is
                // false; it runs with a default, never-cancelled token.
                if (_alFileReader.ReadSuccessful || (_alFileReader.ReadFile(default(System.Threading.CancellationToken), null))) {
                    var field = summary.GetOrCreateField(_fieldId, _alFileReader);

                    ReadBoundary(field);
                    // Groups are read before standalone patterns, so a grouped pattern lands in
                    // its group file's group; ReadGuidance then finds it already present and only
                    // places the remaining patterns.
                    ReadPatternGroups(field);
                    ReadGuidance(field);
                    ReadHeadland(field);
                }
            }
        }

        private void ReadBoundary(Field field) {
            Helper.LoadBoundary(field, _alFileReader);
        }

        private void ReadPatternGroups(Field field) {
            // The group file's FileGuid, as a string, becomes the model group key, which lets
            // GetOrCreatePatternGroup find the file again by parsing that key.
            var alPatternGroups = from pg in _alFileReader.PatternGroupFileList
                                  where pg.FieldID == field.Guid
                                  select pg;
            if (alPatternGroups.Any()) {
                foreach (var alPatternGroup in alPatternGroups) {
                    var group = GetOrCreatePatternGroup(field, alPatternGroup.FileGuid.ToString());

                    // A pattern ID with no matching pattern file resolves to null and is skipped.
                    foreach (var patternGuid in alPatternGroup.PatternIDList) {
                        GetOrCreateGuidance(field, patternGuid, group.Key);
                    }
                }
            }
        }

        private void ReadGuidance(Field field) {
            var alPatternFiles = from pf in _alFileReader.PatternFileList
                                 where pf.FieldID == field.Guid
                                 select pf;
            if (alPatternFiles.Any()) {
                foreach (var alPatternFile in alPatternFiles) {
                    GetOrCreateGuidance(field, alPatternFile);
                }
            }
        }

        private void ReadHeadland(Field field) {
            // Headland files are matched against the field ID given to the constructor.
            var alHeadlandFiles = from hf in _alFileReader.HeadlandsFileList
                                  where hf.FieldID == _fieldId
                                  select hf;
            if (alHeadlandFiles.Any()) {
                foreach (var alHeadlandFile in alHeadlandFiles) {
                    GetOrCreateHeadland(field, alHeadlandFile);
                }
            }
        }

        /// <summary>
        /// Returns the field's existing group with this key, or creates and adds a new one. For a
        /// key such as "Group_x", TryParse fails and leaves keyGuid as Guid.Empty. The name falls
        /// back to an empty string whenever no group file matches.
        /// </summary>
        private FMGuidance.PatternGroup GetOrCreatePatternGroup(Field field, string key, IEnumerable<FMGuidance.Pattern> patterns = null) {
            var group = field.GuidanceGroups.FirstOrDefault(pg => pg.Key == key);
            if (group == null) {
                Guid keyGuid = Guid.Empty;
                Guid.TryParse(key, out keyGuid);
                var alPg = _alFileReader.PatternGroupFileList.FirstOrDefault(pg => pg.FileGuid == keyGuid);
                group = new FMGuidance.PatternGroup(key, patterns) {
                    Name = alPg?.Description ?? "",
                    XREF = key,
                };
                field.GuidanceGroups.Add(group);
            }
            return group;
        }

        /// <summary>
        /// Resolves the ID to a pattern file; when no file matches, the next overload returns null
        /// at once.
        /// </summary>
        private FMGuidance.Pattern GetOrCreateGuidance(Field field, Guid alPatternID, string groupKey = null) {
            var alPatternFile = _alFileReader.PatternFileList.FirstOrDefault(pf => pf.FileGuid == alPatternID);
            return GetOrCreateGuidance(field, alPatternFile, groupKey);
        }

        private FMGuidance.Pattern GetOrCreateGuidance(Field field, AgLVPatternFile alPatternFile, string groupKey = null) {
            if (alPatternFile == null)
                return null;

            // Searches every group and returns the first pattern whose Guid equals the file's
            // FileGuid.
            var pattern = field.GuidanceGroups.Select(gg => gg.Patterns.FirstOrDefault(p => p.Guid == alPatternFile.FileGuid)).FirstOrDefault(p => p != null);
            if (pattern == null) {
                // Only AB lines, curves (ACP or applied) and pivots are built. Any other type, or
                // pattern data of an unexpected class, leaves pattern null, so nothing is added
                // and null is returned.
                switch (alPatternFile.GuidanceObjectType) {
                case AgLVGuidanceObjectType.eLine: { // AB Line
                    var alLineData = alPatternFile.PatternData as AgLVPatternDataABLine;
                    if (alLineData != null) {
                        pattern = new FMGuidance.ABLine((alPatternFile.FileGuid).ToString()) {
                            A = alLineData.PointA.ToFarmModel(),
                            B = alLineData.PointB.ToFarmModel()
                        };
                    }
                    break;
                }
                case AgLVGuidanceObjectType.eACP:
                case AgLVGuidanceObjectType.eApplied: {
                    var alCurveData = alPatternFile.PatternData as AgLVPatternDataCurve;
                    if (alCurveData != null) {
                        var curve = new FMGuidance.Curve(alPatternFile.FileGuid.ToString());
                        foreach (var point in alCurveData.PointList) {
                            curve.Points.Add(point.ToFarmModel());
                        }
                        pattern = curve;
                    }
                    break;
                }
                case AgLVGuidanceObjectType.ePivot: {
                    var alPivotData = alPatternFile.PatternData as AgLVPatternDataPivot;
                    if (alPivotData != null) {
                        pattern = new FMGuidance.Pivot(alPatternFile.FileGuid.ToString()) {
                            Center = alPivotData.Center.ToFarmModel(),
                            Radius = alPivotData.Radius,
                            A = alPivotData.PointA.ToFarmModel(),
                            B = alPivotData.PointB.ToFarmModel(),
                            Direction = GetPivotDirection(alPivotData)
                        };
                    }
                    break;
                }
                }
                if (pattern != null) {
                    pattern.Name = alPatternFile.Description;

                    if (groupKey == null) {
                        // A pattern with Key K and no group goes into a group keyed "Group_K",
                        // giving one group per ungrouped pattern.
                        groupKey = $"Group_{pattern.Key}"; // Add the pattern to it's own group.
                    }
                    GetOrCreatePatternGroup(field, groupKey).Patterns.Add(pattern);
                }
            }

            // Runs whether the pattern was just built or already existed; a new pattern has copied
            // its points before this point.
            alPatternFile.ClearPatternData();
            return pattern;
        }

        private FMGuidance.Pattern GetOrCreateHeadland(Field field, AgLVHeadlandsFile alHeadlandFile, string groupKey = null) {
            if (alHeadlandFile == null)
                return null;

            // OfType also drops the nulls produced for groups with no match, and skips any
            // non-headland pattern that shares the Guid.
            var pattern = field.GuidanceGroups.Select(gg => gg.Patterns.FirstOrDefault(p => p.Guid == alHeadlandFile.FileGuid)).OfType<FMGuidance.Headland>().FirstOrDefault();
            if (pattern == null) {
                // Each outer region counts as one swath; two outer regions give NumberOfSwaths =
                // 2.
                pattern = new FMGuidance.Headland(alHeadlandFile.FileGuid.ToString()) {
                    NumberOfSwaths = alHeadlandFile.OuterRegionList.Count
                };

                // Create Outer Region Headlands
                foreach (var outerRegion in alHeadlandFile.OuterRegionList) {
                    // Outer region points keep their stored order. A point that fails IsValid is
                    // dropped, and the error code it reports is logged.
                    foreach (var p in outerRegion.RegionPointList) {
                        AgLVErrorTypesEnum valid = AgLVErrorTypesEnum.kUndefined;
                        if (p.IsValid(ref valid)) {
                            pattern.Points.Add(p.ToFarmModel());
                        }
                        else {
                            DebugLog.Log(valid.ToString());
                        }
                    }

                    // Create Inner Region Headlands
                    foreach (var innerRegion in outerRegion.InnerRegionList) {
                        // Each inner region's points are appended in reverse order, after their
                        // outer region's points, into the same flat Points list.
                        foreach (var p in innerRegion.RegionPointList.Reverse()) {
                            AgLVErrorTypesEnum valid = AgLVErrorTypesEnum.kUndefined;
                            if (p.IsValid(ref valid)) {
                                pattern.Points.Add(p.ToFarmModel());
                            }
                            else {
                                DebugLog.Log(valid.ToString());
                            }
                        }
                    }
                }


                if (pattern != null) {
                    pattern.Name = alHeadlandFile.Description;
                    GetOrCreatePatternGroup(field, groupKey).Patterns.Add(pattern);
                }

                // Region data is cleared only after a new headland has been built from it.
                alHeadlandFile.ClearOuterRegionList();
            }
            return pattern;
        }

        /// <summary>
        /// eUndefined and any value not listed both map to FullCircle.
        /// </summary>
        private static FMGuidance.PivotDirection GetPivotDirection(AgLVPatternDataPivot alPivot) {
            switch (alPivot.PivotDirection) {
            case AgLVPatternPivotDirection.eClockwise:
                return FMGuidance.PivotDirection.Clockwise;
            case AgLVPatternPivotDirection.eCounterClockwise:
                return FMGuidance.PivotDirection.CounterClockwise;
            case AgLVPatternPivotDirection.eUndefined:

            default:
                return FMGuidance.PivotDirection.FullCircle;
            }
        }
    }
}
