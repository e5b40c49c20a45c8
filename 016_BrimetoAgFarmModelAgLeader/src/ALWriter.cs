using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brimeto.Ag.FarmModel.AgLeader;
using Brimeto.Ag.FarmModel.Guidance;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Shared;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    /// <summary>
    /// Represents a class used to write out a summary to AgLeader formatted files.
    /// </summary>
    /// <seealso cref="Brimeto.Ag.FarmModel.Shared.IWriter" />
    public class ALWriter : IWriter
    {
        /// <summary>
        /// the maximum number of cells to produce when rasterizing
        /// </summary>
        private const int MAX_GRID_CELLS = 125000;
        /// <summary>
        /// the cell default in feet (30 feet)
        /// </summary>
        private const double CELL_DEFAULT_FEET = 30;

        /// <summary>
        /// The setup object for converting objects
        /// </summary>
        private AgLVSetup _setup;
        /// <summary>
        /// The list of errors from the setup object
        /// </summary>
        private List<AgLVErrorItem> _errorList;
        /// <summary>
        /// An internal conversion lookup table
        /// </summary>
        private Dictionary<string, Guid> _lookup;
        /// <summary>
        /// The number of rx grids that had to be resized
        /// </summary>
        private int _numResizedGrids;
        /// <summary>
        /// The number of fields with invalid boundaries
        /// </summary>
        private int _numInvalidBounds;

        /// <summary>
        /// Gets or sets the application.
        /// </summary>
        public string Application { get; set; }

        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Gets or sets the context (Integra, InCommand, etc.).
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// The user settings
        /// </summary>
        private IALWriterSettings _writerSettings;

        /// <summary>
        /// Used to capture AgLeader specific user setings.
        /// </summary>
        /// <value>
        /// The agleader writer settings.
        /// </value>
        private IALWriterSettings ALWriterSettings
        {
            get
            {
                // This returns null if the cached settings object does not implement
                // IALWriterSettings, and the export then fails when it reads MonitorCompatibility
                // or RasterizationSetup.
                return UserSettings as IALWriterSettings;
            }
        }

        /// <summary>
        /// Gets the user settings based upon context.
        /// </summary>
        public Settings UserSettings
        {
            get
            {
                if (_writerSettings == null)
                {
                    // Integra is checked first, so a context naming both gets the Integra
                    // settings. The settings object is created on first access and cached, so
                    // changing Context afterwards has no effect.
                    if (Context?.Contains("Integra", StringComparison.OrdinalIgnoreCase) ?? false)
                    {
                        _writerSettings = new ALWriterSettings_Integra();
                    }
                    else if (Context?.Contains("InCommand", StringComparison.OrdinalIgnoreCase) ?? false)
                    {
                        _writerSettings = new ALWriterSettings_InCommand();
                    }
                    else
                    {
                        _writerSettings = new ALWriterSettings();
                    }
                }

                return _writerSettings as Settings;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ALWriter"/> class.
        /// </summary>
        public ALWriter()
        {
            // set up the application.
            Application = Assembly.GetExecutingAssembly().GetName().Name;
            ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // set up the context.
            Context = "";
        }

        /// <summary>
        /// Writes the files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        public void WriteFiles(Summary summary, string folder)
        {
            WriteFiles(summary, folder, WriterFlags.All);
        }

        /// <summary>
        /// The converted rx maps
        /// </summary>
        private IEnumerable<RxMap> _rxMaps;

        /// <summary>
        /// Writes the prescriptions.
        /// </summary>
        /// <param name="rxMaps">The rx maps being written.</param>
        /// <param name="path">The path to write the files.</param>
        /// <param name="isMetric">If set to <c>true</c> [is metric].</param>
        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric)
        {
            // The maps are kept in a field because the shared WriteFiles path only receives a
            // summary. ExportRxs picks them up and clears them.
            _rxMaps = rxMaps;
            // The summary is null here, so only the maps stored in _rxMaps are exported, and
            // resources and variety maps are skipped.
            WriteFiles(null, path, WriterFlags.Prescriptions);
        }

        /// <summary>
        /// Writes the files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        /// <param name="writerFlags">The writer flags.</param>
        /// <exception cref="Exception"></exception>
        private void WriteFiles(Summary summary, string folder, WriterFlags writerFlags)
        {
            try
            {
                DebugLog.Log("Publish.");

                // make sure the output folder exists
                System.IO.Directory.CreateDirectory(folder);

                // set up variables
                _lookup = new Dictionary<string, Guid>();
                _errorList = new List<AgLVErrorItem>();
                // A new setup, error list and lookup are made for every call, so no objects or
                // keys carry over from one export to the next.
                _setup = new AgLVSetup
                {
                    OriginatingAgent = Application,
                    OriginatingAgentID = ApplicationVersion
                };

                // perform the actual export
                ExportResources(summary);               // export domains and operators
                // Work-order maps go through the same ExportRxMap as standalone maps, so one map
                // reached both ways is written twice.
                ExportWorkOrders(summary?.WorkOrders, writerFlags);
                ExportRxs(summary?.RxMaps, writerFlags);
                ExportVarietyMaps(summary?.Fields, writerFlags);

                // The resize and invalid-boundary counters are never reset, so the counts add up
                // across calls on the same writer.
                if (_numResizedGrids > 0)
                {
                    Helper.LogMessage(summary, $"The specified grid size was too small for {_numResizedGrids} field(s). These fields were exported with the minimal allowed size.");
                }

                if (_numInvalidBounds > 0)
                {
                    Helper.LogMessage(summary, $"Invalid boundaries were detected on {_numInvalidBounds} field(s) and will not be written out.");
                }

                // write out the agsetup file
                var setupPath = $"{DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")}.agsetup";
                var fullSetupPath = System.IO.Path.Combine(folder, setupPath);
                // The file name includes the local time to the second, so two exports to the same
                // folder in the same second produce the same path.
                _setup.WriteFile(fullSetupPath, Helper.ToAgLeader(ALWriterSettings.MonitorCompatibility), _errorList);

                foreach (var error in _errorList)
                {
                    // Errors collected by the library are only logged. They never stop the export
                    // or get thrown.
                    AddResponseElement("Error", $"[{error.ErrorType.ToString()}]: {error.ErrorStr}", "AgLeaderError");
                }
            }
            catch (Exception ex)
            {
                AddResponseElement("Error", ex.ToString(), "Exception");
                // `throw ex` resets the stack trace, although the full exception text has already
                // been logged on the line above.
                throw ex;
            }
            finally
            {
                // clean up
                _setup = null;
                _errorList = null;
                _lookup = null;

                // The setup graph has just been released, and a collect, a wait for finalizers,
                // then a second collect also reclaims objects that the finalizers freed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }

        #region Export Methods
        /// <summary>
        /// Exports the resources.
        /// </summary>
        /// <param name="summary">The summary.</param>
        private void ExportResources(Summary summary)
        {
            if (summary == null)
            {
                return;
            }

            // A failure in one resource group is logged and the export carries on with work orders
            // and maps. ExportDomains, ExportOperators and ExportProducts each have their own
            // catch as well.
            try
            {
                ExportDomains(summary);
                ExportOperators(summary);
                ExportProducts(summary);
            }
            catch (Exception ex)
            {
                AddResponseElement("Error", ex.ToString(), "Exception");
            }
        }

        /// <summary>
        /// Exports the domains.
        /// </summary>
        /// <param name="summary">The summary.</param>
        private void ExportDomains(Summary summary)
        {
            try
            {
                // build clients.
                foreach (Client client in summary.Clients)
                {
                    ExportBusiness(client);
                }

                // build farms.
                foreach (Farm farm in summary.Farms)
                {
                    ExportFarm(farm);
                }

                // build fields.
                foreach (Field field in summary.Fields)
                {
                    ExportField(field);
                }
            }
            catch (Exception ex)
            {
                AddResponseElement("Error", ex.ToString(), "Exception");
            }
        }

        /// <summary>
        /// Exports the client.
        /// </summary>
        /// <param name="client">The client.</param>
        private void ExportBusiness(Client client)
        {
            // if the client already exists, just return out
            if (_lookup.Any(x => x.Key == client.Key))
            {
                return;
            }

            var setupClient = new AgLVSetupObjMgmtBusiness
            {
                Name = client.Name
            };

            _setup.AddObject(setupClient, _errorList);
            _lookup.Add(client.Key, setupClient.ObjectID);
        }

        /// <summary>
        /// Exports the farm.
        /// </summary>
        /// <param name="farm">The farm.</param>
        private void ExportFarm(Farm farm)
        {
            if (farm?.Client == null)
            {
                return;
            }

            // skip over all previously exported farms
            if (_lookup.Any(x => x.Key == farm.Key))
            {
                return;
            }

            // The client must already be in the lookup, so clients are exported before farms. A
            // farm whose client was not exported is silently skipped.
            var parent = LookupAndGet<AgLVObjMgmtBusiness>(farm.Client.Key);

            if (parent == null)
            {
                return;
            }

            var setupFarm = new AgLVSetupObjMgmtFarm(parent)
            {
                Name = farm.Name
            };

            _setup.AddObject(setupFarm, _errorList);
            _lookup.Add(farm.Key, setupFarm.ObjectID);
        }

        /// <summary>
        /// Exports the field.
        /// </summary>
        /// <param name="field">The field.</param>
        private void ExportField(Field field)
        {
            if (field?.Farm == null)
            {
                return;
            }

            // skip over all previously exported fields
            if (_lookup.Any(x => x.Key == field.Key))
            {
                return;
            }

            // Likewise, the farm must already be exported. Fields with a missing parent are
            // skipped without a log message.
            var parent = LookupAndGet<AgLVObjMgmtFarm>(field.Farm.Key);

            if (parent == null)
            {
                return;
            }

            var setupField = new AgLVSetupObjMgmtField(parent)
            {
                Name = field.Name,
                CalculatedArea = field.MappableArea ?? 0,
                OfficialArea = field.LegalArea ?? 0,
                TotalArea = field.TillableArea ?? 0
            };

            _setup.AddObject(setupField, _errorList);
            _lookup.Add(field.Key, setupField.ObjectID);

            // The boundary and guidance are exported only after the field has been added and
            // recorded in the lookup, because their setup files are parented to setupField.
            ExportBoundary(field, setupField);
            ExportGuidance(field, setupField);
        }

        /// <summary>
        /// Exports the boundary.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="setupField">The setup field.</param>
        private void ExportBoundary(Field field, AgLVSetupObjMgmtField setupField)
        {
            try
            {
                var fieldBoundary = field?.Boundary;

                if (fieldBoundary != null)
                {
                    // set up the boundary file
                    var boundaryFile = new AgLVSetupBoundaryFile(setupField)
                    {
                        Area = field.MappableArea ?? field.TillableArea ?? field.LegalArea ?? 0
                    };

                    foreach (Polygon poly in field.Boundary)
                    {
                        // outer ring will always be index 0
                        var outerRegion = new AgLVSetupBoundaryOuterRegion();
                        // Index 0 of each polygon is taken as the outer ring, so an empty polygon
                        // throws here. That exception skips the rest of this field's boundary and
                        // counts the field as an invalid boundary.
                        ExportBoundaryPoints(poly[0], outerRegion);

                        // inner rings are going to start at index 1
                        if (poly.Count > 1)
                        {
                            for (var i = 1; i < poly.Count; i++)
                            {
                                var innerRegion = new AgLVSetupBoundaryInnerRegion();
                                ExportBoundaryPoints(poly[i], innerRegion);
                                outerRegion.AddInnerRegion(innerRegion, _errorList);
                            }
                        }

                        boundaryFile.AddOuterRegion(outerRegion, _errorList);
                    }

                    // The boundary file is only added once every polygon has been converted, so an
                    // exception anywhere leaves the field with no boundary at all.
                    _setup.AddBoundaryFile(boundaryFile, _errorList);
                }
            }
            catch (Exception badBoundaryEx)
            {
                // we will log the error, but will want to make sure the rest of the data gets exported
                AddResponseElement("Warning", badBoundaryEx.ToString(), $"Boundary Error: {GetFieldPath(field)}");
                // exports can still be successful on bad boundaries too
                _numInvalidBounds++;
            }
        }

        /// <summary>
        /// Exports the boundary points.
        /// </summary>
        /// <param name="ring">The ring.</param>
        /// <param name="setupRegion">The setup region.</param>
        private void ExportBoundaryPoints(Line ring, AgLVSetupBoundaryRegion setupRegion)
        {
            foreach (var ringPoint in ring)
            {
                setupRegion.AddRegionPoint(Helper.ToAgLeader(ringPoint), _errorList);
            }
        }

        /// <summary>
        /// Exports the guidance.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="setupField">The setup field.</param>
        private void ExportGuidance(Field field, AgLVSetupObjMgmtField setupField)
        {
            var patternGroups = field.GuidanceGroups;

            foreach (PatternGroup group in patternGroups)
            {
                // If the group key is not a GUID, TryParse leaves groupKey as Guid.Empty. The
                // group file is then never created, but the patterns inside the group are still
                // exported on their own.
                Guid.TryParse(group.Key, out var groupKey);
                AgLVSetupPatternGroupFile firstPatternGroup = null;

                // create the pattern group file, but don't add it in case there were no valid child patterns (optimization)
                if (groupKey != Guid.Empty)
                {
                    firstPatternGroup = new AgLVSetupPatternGroupFile(setupField)
                    {
                        FileGuid = groupKey,
                        Description = group.Name ?? group.Key
                    };
                }

                foreach (Pattern pattern in group.Patterns)
                {
                    // headlands need to be captured at the field level, not guidance level
                    if (pattern is Headland headland)
                    {
                        // A headland is added as a field-level headlands file and is never added
                        // to a pattern group.
                        ExportGuidanceHeadland(headland, setupField);
                        continue;
                    }

                    var exportedPatternFile = ExportGuidancePattern(pattern, setupField);

                    // add the pattern to the group too
                    if (exportedPatternFile != null && firstPatternGroup != null)
                    {
                        // Only patterns whose data was accepted are added to the group. Even so,
                        // the group file is added below whenever it was created, including when
                        // none of its patterns succeeded.
                        firstPatternGroup.AddPatternFile(exportedPatternFile, _errorList);
                    }
                }

                // if there are successes on this group, add it to setup
                if (firstPatternGroup != null)
                {
                    _setup.AddPatternGroupFile(firstPatternGroup, _errorList);
                }
            }
        }

        /// <summary>
        /// Exports the guidance pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="setupField">The setup field.</param>
        /// <returns>the created AgLeader AB Line or Curve pattern file</returns>
        private AgLVPatternFile ExportGuidancePattern(Pattern pattern, AgLVSetupObjMgmtField setupField)
        {
            Guid.TryParse(pattern.Key, out var key);
            AgLVPatternFile exportedPattern = null;

            // Assume that in all cases of ALWriter patterns are only guidances of Ab Lines 
            // and Curves. Ignore all others
            var patternFile = new AgLVSetupPatternFile(setupField)
            {
                Description = !string.IsNullOrWhiteSpace(pattern.Name)
                    ? pattern.Name
                    : "Unknown Guidance",
                OriginatingAgent = Application,
                OriginatingAgentID = ApplicationVersion,
                FileCreationDateTime = DateTime.Now,
                FileModificationDateTime = DateTime.Now
            };

            // If there is a valid Guid overwrite the default value from the framework
            if (key != Guid.Empty)
            {
                patternFile.FileGuid = key;
            }

            AgLVSetupPatternData setupPattern = null;

            // create the correct kind of pattern data to go into the shell
            if (pattern is ABLine abLine)
            {
                setupPattern = ExportABPattern(pattern as ABLine);
            }
            else if (pattern is Curve curve)
            {
                setupPattern = ExportCurvePattern(pattern as Curve);
            }

            if (setupPattern != null)
            {
                patternFile.SetPatternData(setupPattern, _errorList);
                exportedPattern = _setup.AddPatternFile(patternFile, _errorList);
            }

            return exportedPattern;
        }

        /// <summary>
        /// Exports the guidance headland.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <param name="setupField">The setup field.</param>
        private void ExportGuidanceHeadland(Pattern pattern, AgLVSetupObjMgmtField setupField)
        {
            Guid.TryParse(pattern.Key, out var key);

            var headlandsFile = new AgLVSetupHeadlandsFile(setupField)
            {
                Description = !string.IsNullOrWhiteSpace(pattern.Name)
                    ? pattern.Name
                    : "Unknown Headland",
                OriginatingAgent = Application,
                OriginatingAgentID = ApplicationVersion,
                FileCreationDateTime = DateTime.Now,
                FileModificationDateTime = DateTime.Now
            };

            if (key != Guid.Empty)
            {
                headlandsFile.FileGuid = key;
            }

            // The pattern is cast with `as`, so a headland that is not a Curve comes through as
            // null, and ExportHeadlandOuterRegion then reads pattern.Points on a null reference. A
            // failed point add also returns null, and that null region is still added to the file.
            var outerRegion = ExportHeadlandOuterRegion(pattern as Curve);
            headlandsFile.AddOuterRegion(outerRegion, _errorList);
            _setup.AddHeadlandsFile(headlandsFile, _errorList);
        }

        /// <summary>
        /// Exports the headland outer region.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        private AgLVSetupBoundaryOuterRegion ExportHeadlandOuterRegion(Curve pattern)
        {
            var success = true;
            var outerRegion = new AgLVSetupBoundaryOuterRegion
            {
                Area = 0
            };

            // for Headlands points must be ordered correctly
            foreach (Point headlandPoint in pattern.Points)
            {
                // successfully added points will be handled here
                success = success && outerRegion.AddRegionPoint(Helper.ToAgLeader(headlandPoint), _errorList);
            }

            // message for exporting Headland boundaries representing holes are logged 
            // in the internal framework ToFarmModel conversion
            if (!success)
            {
                return null;
            }

            return outerRegion;
        }

        /// <summary>
        /// Exports the AB pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns>Converted pattern data</returns>
        private AgLVSetupPatternDataABLine ExportABPattern(ABLine pattern)
        {
            // valid data
            var setupPattern = new AgLVSetupPatternDataABLine();

            if (!setupPattern.SetLineValues(Helper.ToAgLeader(pattern.A), Helper.ToAgLeader(pattern.B), _errorList))
            {
                return null;
            }
            return setupPattern;
        }

        /// <summary>
        /// Exports the curve pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns>Converted pattern data</returns>
        private AgLVSetupPatternDataCurve ExportCurvePattern(Curve pattern)
        {
            var success = true;
            var setupPattern = new AgLVSetupPatternDataCurve
            {
                CurveType = AgLVPatternCurveType.Continues
            };

            foreach (Point curvePoint in pattern.Points)
            {
                // The && short-circuits, so after the first rejected point the rest are skipped,
                // and the whole curve is then dropped.
                success = success && setupPattern.AddCurvePoint(Helper.ToAgLeader(curvePoint), _errorList);
            }

            if (!success)
            {
                return null;
            }
            return setupPattern;
        }

        /// <summary>
        /// Exports the pivot pattern.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns>Converted pattern data</returns>
        private AgLVSetupPatternData ExportPivotPattern(Pivot pattern)
        {
            var setupPattern = new AgLVSetupPatternDataPivot
            {
                PivotDirection = AgLVPatternPivotDirection.eClockwise
            };

            // B is passed as the first position and its round trip through the local tangent plane
            // as the second, and the radius is its distance from the center.
            var ALposA = Helper.ToAgLeader(pattern.B);
            var ALcenter = Helper.ToAgLeader(pattern.Center);
            var ltp = new LocalTangentPlane(pattern.Center);
            var ltpEn = ltp.Project(pattern.B);
            var radius = Math.Sqrt(Math.Pow(ltpEn.E, 2) + Math.Pow(ltpEn.N, 2));
            var ALposB = Helper.ToAgLeader(ltp.Unproject(ltpEn));

            if (!setupPattern.SetPivotValues(ALposB, ALposA, ALcenter, radius, _errorList))
            {
                return null;
            }

            return setupPattern;
        }

        /// <summary>
        /// Gets the guidance type.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns></returns>
        private AgLVGuidanceObjectType GetGuidanceType(Pattern pattern)
        {
            if (pattern is ABLine)
            {
                return AgLVGuidanceObjectType.eLine;
            }
            if (pattern is Curve)
            {
                return AgLVGuidanceObjectType.eACP;
            }
            if (pattern is Pivot)
            {
                return AgLVGuidanceObjectType.ePivot;
            }

            return AgLVGuidanceObjectType.None;
        }

        /// <summary>
        /// Exports the operators.
        /// </summary>
        /// <param name="summary">The summary.</param>
        private void ExportOperators(Summary summary)
        {
            var i = 0;

            try
            {
                foreach (Operator op in summary.Operators)
                {
                    ExportOperator(op);
                    i++;
                }
            }
            catch (Exception ex)
            {
                AddResponseElement("Error", ex.ToString(), "Exception");
            }
        }

        /// <summary>
        /// Exports the operator.
        /// </summary>
        /// <param name="op">The op.</param>
        private void ExportOperator(Operator op)
        {
            
            // if the operator already exists, skip over it
            if (_lookup.Any(x => x.Key == op.Key))
            {
                return;
            }

            // create the person
            var setupPerson = new AgLVSetupObjMgmtPerson
            {
                Name = op.Name,
                AddressCountry = string.Empty,
                AddressExtendedAddress = string.Empty,
                AddressLocality = string.Empty,
                AddressMainAddress = string.Empty,
                AddressPostalCode = string.Empty,
                AddressRegion = string.Empty,
                ApplicatorLicNumber = op.LicenseNumber,
                BusinessEmailAddress = string.Empty,
                BusinessPhoneNumber = string.Empty,
                HomeEmailAddress = string.Empty,
                HomePhoneNumber = string.Empty,
                Memo = string.Empty,
                MobilePhoneNumber = string.Empty
            };

            AgLVSetupObjMgmtPerson setupOperator = setupPerson;
            // The direct cast throws if AddObject returns null. The exception is caught in
            // ExportOperators, which stops the remaining operators.
            var newOperator = (AgLVObjMgmtPerson)_setup.AddObject(setupOperator, _errorList);
            _lookup.Add(op.Key, newOperator.ObjectID);
        }

        /// <summary>
        /// Exports the products.
        /// </summary>
        /// <param name="summary">The summary.</param>
        private void ExportProducts(Summary summary)
        {
            var i = 0;

            try
            {
                foreach (Product product in summary.Products)
                {
                    // skip over commodities
                    if (product is Commodity)
                    {
                        continue;
                    }

                    ExportProduct(product);
                    i++;
                }
            }
            catch (Exception ex)
            {
                AddResponseElement("Error", ex.ToString(), "Exception");
            }
        }

        /// <summary>
        /// Exports the product.
        /// </summary>
        /// <param name="product">The product.</param>
        private AgLVObjMgmtProduct ExportProduct(Product product)
        {
            // pull it from the lookup, if it's there (already created) or null if not
            var setupparent = LookupAndGet<AgLVObjMgmtProduct>(product.Key);
            // create the product, only if it is new (wasn't able to be looked up)
            if (setupparent == null)
            {
                AgLVSetupObjMgmtProduct setupProduct = null;

                if (product is Seed)
                {
                    var cropData = ALCropData.GetCropData((product as Seed).Crop.Name);

                    setupProduct = new AgLVSetupObjMgmtProductPlanted
                    {
                        Name = product.Name,
                        ManagementUnits = GetManagementUnits(product.Units),
                        GroupType = GetGroupType(product),
                        UsageType = GetUsageType(product),
                        CropType = cropData.Type
                    };
                }
                else if (product is TankMix)
                {
                    var mix = product as TankMix;

                    AgLVSetupObjMgmtProductAppliedMix setupMix = new AgLVSetupObjMgmtProductAppliedMix
                    {
                        Name = product.Name,
                        ManagementUnits = GetManagementUnits(product.Units),
                        GroupType = GetGroupType(product),
                        UsageType = GetUsageType(product),
                        BaseAmount = mix?.RecipeQuantity ?? 0
                    };

                    // add the ingredients
                    foreach (var ingredient in mix.Ingredients)
                    {
                        // Ingredients are exported recursively, before the mix refers to them. An
                        // ingredient that is a tank mix itself recurses again, and a mix that
                        // contains itself has no guard against endless recursion.
                        var alIngredient = ExportProduct(ingredient.MixComponent);
                        var alIngredientMix = alIngredient as AgLVIObjMgmtProductAppliedMixProductEntry;

                        if (alIngredientMix != null)
                        {
                            // An ingredient whose usage is carrier is passed as the dry-weight
                            // flag, following the usage type assigned in GetUsageType.
                            var isDryWeight = ((AgLVObjMgmtProduct)alIngredient).UsageType == AgLVProductUsageType.Carrier;
                            var unit = GetManagementUnits(ingredient.MixComponent.Units);
                            setupMix.AddMixEntry(alIngredientMix, ingredient.Quantity, isDryWeight, unit, _errorList);
                        }
                    }
                    setupProduct = setupMix;
                }
                else if (product is Chemical)
                {
                    var chemical = product as Chemical;

                    setupProduct = new AgLVSetupObjMgmtProductApplied
                    {
                        Name = product.Name,
                        ManagementUnits = GetManagementUnits(product.Units),
                        GroupType = GetGroupType(product),
                        UsageType = GetUsageType(product),
                        IsRestrictedUseProduct = chemical?.Restricted ?? false,
                        GovernmentalNumber = chemical?.EPANumber ?? string.Empty,
                        Manufacturer = chemical?.Manufacturer ?? string.Empty
                    };
                }
                else if (!(product is NonDistributedProduct) && !(product is Fuel))
                {
                    setupProduct = new AgLVSetupObjMgmtProductApplied
                    {
                        Name = product.Name,
                        GroupType = GetGroupType(product),
                        ManagementUnits = GetManagementUnits(product.Units),
                        UsageType = GetUsageType(product)
                    };
                }

                if (setupProduct != null)
                {
                    setupparent = _setup.AddObject(setupProduct, _errorList) as AgLVObjMgmtProduct;

                    if (setupparent != null)
                    {
                        _lookup.Add(product.Key, setupparent.ObjectID);
                    }
                }
            }

            return setupparent;
        }

        /// <summary>
        /// Exports the work orders.
        /// </summary>
        /// <param name="workOrders">The work orders.</param>
        /// <param name="writerFlags">The writer flags.</param>
        private void ExportWorkOrders(IEnumerable<WorkOrder> workOrders, WriterFlags writerFlags)
        {
            // check the writer flags
            if (!writerFlags.HasFlag(WriterFlags.WorkOrders))
            {
                return;
            }

            if (workOrders == null)
            {
                return;
            }

            // export the actual work orders
            foreach (var workOrder in workOrders)
            {
                ExportWorkOrder(workOrder);
            }
        }

        /// <summary>
        /// Exports the work order.
        /// </summary>
        /// <param name="workOrder">The work order.</param>
        private void ExportWorkOrder(WorkOrder workOrder)
        {
            if (workOrder == null)
            {
                return;
            }

            ExportRxMap(workOrder.RxMap);
        }

        /// <summary>
        /// Exports the rxs.
        /// </summary>
        /// <param name="rxMaps">The rx maps.</param>
        /// <param name="writerFlags">The writer flags.</param>
        private void ExportRxs(IEnumerable<RxMap> rxMaps, WriterFlags writerFlags)
        {
            // check the writer flags
            if (!writerFlags.HasFlag(WriterFlags.Prescriptions))
            {
                return;
            }

            // concat with rx maps coming in, if applicable
            if (rxMaps == null)
            {
                rxMaps = _rxMaps;
            }
            else if (_rxMaps != null)
            {
                // Maps passed in through WritePrescriptions are exported after the summary's own
                // maps.
                rxMaps = rxMaps.Concat(_rxMaps);
            }

            if (rxMaps == null)
            {
                return;
            }

            // export the actual rx maps
            foreach (var rxMap in rxMaps)
            {
                ExportRxMap(rxMap);
            }

            // The field is cleared so that a later WriteFiles call does not export these maps
            // again. If an exception is thrown earlier, it is left set.
            _rxMaps = null;
        }

        /// <summary>
        /// Exports the rx map.
        /// </summary>
        /// <param name="rxMap">The rx map.</param>
        private void ExportRxMap(RxMap rxMap)
        {
            if (rxMap == null)
            {
                return;
            }

            // init raster settings
            var boundingRect = PolygonUtilities.GetBoundingRect(rxMap.Polygons, p => p.Geometry);
            int width;
            int height;
            double cellWidth;
            double cellHeight;

            PolygonUtilities.GetRasterSettings(boundingRect, ALWriterSettings.RasterizationSetup, out width, out height, out cellHeight, out cellWidth);
            
            var values = PolygonUtilities.Rasterize(rxMap, boundingRect.Left, boundingRect.Bottom, width, height, cellHeight, cellWidth);

            // The field is exported here in case the rx map's field was not in the summary (for
            // example on a prescriptions-only export), after its client and farm, which it needs in
            // the lookup. Each export returns early for an object already in the lookup, so none
            // is added twice.
            if (rxMap.Field?.Farm?.Client != null)
            {
                ExportBusiness(rxMap.Field.Farm.Client);
            }
            ExportFarm(rxMap.Field?.Farm);
            ExportField(rxMap?.Field);
            var alField = LookupAndGet<AgLVObjMgmtField>(rxMap?.Field?.Key);

            // Without a field in the setup, every channel of this map is skipped, even though the
            // rasterizing above has already run.
            if (alField == null)
            {
                return;
            }

            // rxMaps will be one file per product channel combo
            foreach (RxChannel channel in rxMap.Channels)
            {
                ExportProduct(channel.Product);

                // Only products that implement the prescription-rate interface can carry a rate
                // grid. Products that were not created, or that do not implement it, skip this
                // channel only.
                var alProduct = LookupAndGet<AgLVObjBase>(channel.Product.Key) as AgLVIObjMgmtPrescriptionRateProduct;

                if (alProduct == null)
                {
                    continue;
                }

                // The width and height are cast to ushort, so a raster wider or taller than 65535
                // cells wraps around instead of failing.
                var setupData = new AgLVSetupPrescriptionDataProductRate((ushort)width, (ushort)height)
                {
                    DefaultTargetRateValue = (float)channel.DefaultRate,
                    DimensionType = GetRxDimensionType(alProduct)
                };
                setupData.SetProduct(alProduct, _errorList);

                // IndexOf returns the first match, so if the same channel object appears twice in
                // Channels, both passes read the first slice of the raster.
                var column = rxMap.Channels.IndexOf(channel);

                for (ushort i = 0; i < height; i++)
                {
                    for (ushort j = 0; j < width; j++)
                    {
                        // The raster is indexed [channel, x, y]: the channel's position in
                        // rxMap.Channels picks the slice, j walks columns and i walks rows, so the
                        // first index into the grid is the column.
                        var value = values[column, j, i];

                        // Cells with no value are left unset in the grid, so they take whatever
                        // the data object holds by default rather than DefaultTargetRateValue
                        // being written into them.
                        if (!value.HasValue)
                        {
                            continue;
                        }

                        setupData.SetRasterGridValue(j, i, (float)value.Value, _errorList);
                    }
                }

                var setupFile = new AgLVSetupPrescriptionFile(alField)
                {
                    Description = rxMap.Name,
                    CellHeight = cellHeight,
                    CellWidth = cellWidth,
                    ReferenceLocation = new AgLVGeodeticPoint(boundingRect.Left, boundingRect.Bottom, 0)
                };

                setupFile.SetPrescriptionData(setupData, _errorList);

                _setup.AddPrescriptionFile(setupFile, _errorList);
            }
        }

        /// <summary>
        /// Exports the maps.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <param name="writerFlags">The writer flags.</param>
        private void ExportVarietyMaps(IEnumerable<Field> fields, WriterFlags writerFlags)
        {
            // check the writer flags
            if (!writerFlags.HasFlag(WriterFlags.VarietyMaps))
            {
                return;
            }

            if (fields == null)
            {
                return;
            }

            // export the variety maps
            foreach (var field in fields)
            {
                ExportVarietyMap(field?.VarietyMap, field?.Key);
            }
        }

        /// <summary>
        /// Exports the variety map.
        /// </summary>
        /// <param name="varietyMap">The variety map.</param>
        /// <param name="fieldKey">The field key.</param>
        private void ExportVarietyMap(VarietyMap varietyMap, string fieldKey)
        {
            if (varietyMap == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(fieldKey))
            {
                return;
            }

            // init raster settings
            var boundingRect = PolygonUtilities.GetBoundingRect(varietyMap.Polygons, p => p.Polygon);
            int width;
            int height;
            double cellWidth;
            double cellHeight;

            PolygonUtilities.GetRasterSettings(boundingRect, ALWriterSettings.RasterizationSetup, out width, out height, out cellHeight, out cellWidth);

            // get distinct products
            var distinctProducts = varietyMap.Polygons.Select(vpoly => vpoly.Product).Distinct();

            // export the products
            var alProducts = new List<AgLVSetupObjMgmtProductPlanted>(distinctProducts.Count());

            // distinctProducts is a lazy query, so Count() and ElementAt(i) re-enumerate it on
            // every pass. The loop does O(n²) work for n distinct products.
            for (var i = 0; i < distinctProducts.Count(); i++)
            {
                var product = distinctProducts.ElementAt(i);
                var alProduct = LookupAndGet<AgLVObjMgmtProductPlanted>(product.Key);

                if (alProduct != null)
                {
                    // A setup-side copy of an already-exported planted product is added for this
                    // map. Products that are not in the lookup, or are not planted products, are
                    // left out, and their cells stay unset below.
                    alProducts.Add(new AgLVSetupObjMgmtProductPlanted(alProduct));
                    _setup.AddObject(alProducts[alProducts.Count - 1], _errorList);
                }
            }

            // get the field
            var alField = LookupAndGet<AgLVObjMgmtField>(fieldKey);

            // Without a field or at least one exported product there is nothing to reference, so
            // no file is written. The rasterizing below is skipped in that case.
            if (alField == null || (alProducts.Count() <= 0))
            {
                return;
            }

            // convert the data
            var values = PolygonUtilities.Rasterize(varietyMap, boundingRect.Left, boundingRect.Bottom, width, height, cellHeight, cellWidth);

            // create the reference file object
            var setupFile = new AgLVSetupReferenceFile(alField)
            {
                Description = "Variety Map",
                CellHeight = cellHeight,
                CellWidth = cellWidth,
                ReferenceLocation = new AgLVGeodeticPoint(boundingRect.Left, boundingRect.Bottom, 0)
            };

            // As in ExportRxMap, the width and height are cast to ushort, so dimensions above
            // 65535 wrap around.
            var setupData = new AgLVSetupReferenceDataPltProduct((ushort)width, (ushort)height)
            {
                CropType = alProducts?.FirstOrDefault()?.CropType ?? AgLVProductCropType.None
            };

            for (ushort y = 0; y < height; y++)
            {
                for (ushort x = 0; x < width; x++)
                {
                    // find the product for this cell
                    var product = values[x, y];

                    // A null cell means no variety polygon covers it, and it stays unset in the
                    // grid.
                    if (product == null)
                    {
                        continue;
                    }

                    // lookup the product
                    var alProduct = LookupAndGet<AgLVObjBase>(product.Key);

                    if (alProduct == null)
                    {
                        continue;
                    }

                    // find the product in export list using the il object id
                    var matchedProduct = alProducts.FirstOrDefault(sp => sp.ObjectID == alProduct.ObjectID);

                    if (matchedProduct != null)
                    {
                        setupData.SetRasterGridValue(x, y, matchedProduct, _errorList);
                    }
                }
            }

            // set the raster data
            setupFile.SetReferenceData(setupData, _errorList);

            // write out the file
            _setup.AddReferenceFile(setupFile, _errorList);
        }
        #endregion

        /// <summary>
        /// Validates the size of the grid.
        /// </summary>
        /// <param name="rx">The rx.</param>
        /// <param name="oldGridSize">Size of the old grid.</param>
        /// <returns>The valid grid size.</returns>
        private double ValidateGridSize(RxMap rx, double oldGridSize)
        {
            // Grid size of 30 will likely produce grids that are way too big
            // Determine what should be the minimum size for the given polygon bounds
            var boundingRect = PolygonUtilities.GetBoundingRect(rx.Polygons, p => p.Geometry);

            var h = boundingRect.Width();
            var v = boundingRect.Height();

            // This is the square cell edge that would cover the bounding box in exactly
            // MAX_GRID_CELLS cells. For example, a 5000 x 2500 box gives sqrt(12,500,000 /
            // 125,000) = 10.
            var gridSize = Math.Sqrt((h * v) / MAX_GRID_CELLS);

            // Flooring the cell counts makes each cell a little larger than gridSize, so the total
            // count stays at or below MAX_GRID_CELLS. In the example, 500 by 250 cells at 10 each.
            var vCells = Math.Floor(h / gridSize);
            var hCells = Math.Floor(v / gridSize);

            var hCellSize = h / vCells;
            var vCellSize = v / hCells;

            // The larger of the two edge lengths is used so that neither axis goes over its
            // floored count.
            gridSize = Math.Max(hCellSize, vCellSize);

            var size = oldGridSize;

            // The grid size is only ever increased here, never shrunk, and each increase is
            // counted so the summary message can report how many grids were resized.
            if (oldGridSize < gridSize)
            {
                size = gridSize;
                _numResizedGrids++;
            }

            return size;
        }

        #region Helpers
        /// <summary>
        /// Adds the response element.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="id">The identifier.</param>
        private void AddResponseElement(string name, string value, string id = "")
        {
            DebugLog.Log("[{0}] message='{1}' info='{2}'", name, value, id);
        }

        /// <summary>
        /// Gets the type of the group.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        private static AgLVProductGroupType GetGroupType(Product product)
        {
            if ((product is Seed) || (product is Commodity))
            {
                // Seed is planted and a commodity is harvested, whatever unit either is counted in.
                return (product is Seed) ? AgLVProductGroupType.Planted : AgLVProductGroupType.Harvested;
            }
            else if ((product is Fertilizer) || (product is Lime))
            {
                return AgLVProductGroupType.Fertilizer;
            }
            else if (product is Chemical)
            {
                return AgLVProductGroupType.Chemical;
            }
            return AgLVProductGroupType.Other;
        }

        /// <summary>
        /// Gets the type of the usage.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns></returns>
        private static AgLVProductUsageType GetUsageType(Product product)
        {
            if (product is Carrier || product is Water)
            {
                return AgLVProductUsageType.Carrier;
            }
            else if (product is Fertilizer)
            {
                return AgLVProductUsageType.FlowDynamicsCarrierFertilizer1;
            }
            else if (product is Chemical)
            {
                switch ((product as Chemical).Type)
                {
                    case ChemicalType.Herbicide:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC2;
                    case ChemicalType.Insecticide:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC3;
                    case ChemicalType.Fungicide:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC4;
                    case ChemicalType.Growth_Regulator:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC5;
                    case ChemicalType.Miticide:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC6;
                    case ChemicalType.Other:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC8;
                    case ChemicalType.Desiccant:
                        return AgLVProductUsageType.FlowDynamicsCarrierChemicalC9;
                    // A chemical type not listed here falls through to Unknown.
                    default:
                        break;
                }
            }
            else if (product is Seed)
            {
                return AgLVProductUsageType.Seed;
            }
            else if (product is Commodity)
            {
                return AgLVProductUsageType.VolumePerAreaAppMix;
            }
            return AgLVProductUsageType.Unknown;
        }

        /// <summary>
        /// Gets the units of measure for the product.
        /// </summary>
        /// <param name="units">The units.</param>
        /// <returns>The AL unit representing the input unit</returns>
        private static AgLVUnit GetManagementUnits(Units units)
        {
            switch (units)
            {
                case Units.L:
                    return new AgLVUnit(AgLVUnit.UnitSymbolType.ApplicationLiquidVolUSGal);
                case Units.Kg:
                    return new AgLVUnit(AgLVUnit.UnitSymbolType.ApplicationSolidMassLb_m);
                case Units.count:
                    return new AgLVUnit(AgLVUnit.UnitSymbolType.Count);
                default:
                    return new AgLVUnit();
            }
        }

        /// <summary>
        /// Gets the rx dimension type.
        /// </summary>
        /// <param name="alProduct">The al product.</param>
        /// <returns>The AL rx dimension type representing the product</returns>
        private static AgLVPrescriptionProductDimensionType GetRxDimensionType(AgLVIObjMgmtPrescriptionRateProduct alProduct)
        {
            switch (alProduct.ManagementUnits.UnitDimension)
            {
                case AgLVUnit.UnitDimensionType.UnitDimension_Mass:
                    return AgLVPrescriptionProductDimensionType.MassPerArea;
                case AgLVUnit.UnitDimensionType.UnitDimension_Volume:
                    return AgLVPrescriptionProductDimensionType.VolumePerArea;
                case AgLVUnit.UnitDimensionType.UnitDimension_Number:
                    return AgLVPrescriptionProductDimensionType.CountPerArea;
                default:
                    return AgLVPrescriptionProductDimensionType.NotSet;
            }
        }

        /// <summary>
        /// Gets the path of the given field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>The path of the field</returns>
        private static string GetFieldPath(Field field)
        {
            return $"{field?.Farm?.Client?.Name}/{field?.Farm?.Name}/{field?.Name}";
        }

        /// <summary>
        /// Lookups the and get the corresponding object on the setup side.
        /// </summary>
        /// <typeparam name="T">Any object that extends from AgLVObjBase</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="defaultT">Returned if the lookup is not there</param>
        /// <returns>The Setup side object, or null if not in the setup object dictionary</returns>
        private T LookupAndGet<T>(string key, T defaultT = default(T)) where T : AgLVObjBase
        {
            var guid = Guid.Empty;

            // A null key returns defaultT without touching the dictionary, because TryGetValue
            // throws on a null key.
            if (key == null || !_lookup.TryGetValue(key, out guid))
            {
                return defaultT;
            }
            // FindObject's result is cast with `as`, so a key that maps to an object of another
            // type also yields null, not defaultT.
            return _setup.FindObject(guid) as T;
        }
        #endregion
    }
}
