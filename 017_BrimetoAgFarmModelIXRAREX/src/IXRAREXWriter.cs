/*
 * Converts a farm data summary, or a bare set of prescriptions, into a setup card written to a
 * folder through IXRAREXRepository and IXRAREXSetupCard. WriteFiles opens a fresh repository card
 * and setup card, then exports resources (products, operators, growers, farms, fields with
 * boundaries, guidance, landmarks and variety zones, markers, tags), then the prescriptions
 * attached to work orders, then the remaining prescriptions, and finally writes and closes the
 * card. All export methods share _card, so it must exist before any of them runs. _exportedRxMaps
 * keeps a map from being written twice in one run. Each prescription becomes either polygon zones
 * or a rasterized grid, chosen by user settings, polygon count and the presence of holes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Guidance;
using Brimeto.Ag.FarmModel.Shared;
using Brimeto.Ag.FarmModel.Spatial;
using CyleTo2;
using Brimeto.Ag.FarmModel.Rasterization;
using Polygon = Brimeto.Ag.FarmModel.Spatial.Polygon;
using Rectangle = Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    /// <summary>
    /// Implements IWriter by pushing each model object onto the setup card and filling the returned
    /// card object's properties, looking up items already created through their XREF.
    /// </summary>
    public class IXRAREXWriter : IWriter
    {
        private const int MaxPrescriptionPolygons = 500;
        /// <summary>
        /// Multiplier applied to gram-per-kg tank mix quantities before they reach the card; for
        /// example a recipe quantity of 0.002 is written as 0.002 * 500000 = 1000.
        /// </summary>
        private const double TankMixRateConversion = 500000;

        /// <summary>
        /// Both are replaced at the start of every WriteFiles call, so state from an earlier export
        /// never carries into the next card.
        /// </summary>
        private IXRAREXRepository _repository;
        private IXRAREXSetupCard _card;

        /// <summary>
        /// Grid limits come from application settings; prescription grids are capped by total cell
        /// count, variety grids also by a minimum cell size. ExportRxAsGrids on this object forces
        /// every prescription to be rasterized.
        /// </summary>
        private IXRAREXWriterSettings _userSettings = new IXRAREXWriterSettings
        {
            RxGridSetup = new RasterizationSetup { MaxTotalCells = Properties.Settings.Default.MaxNumberOfRxGridCells },
            VarietyGridSetup = new RasterizationSetup { MinGridSize = Properties.Settings.Default.MinVarietyGridSize, MaxTotalCells = Properties.Settings.Default.MaxNumberOfVarietyGridCells }
        };
        
        public string Application { get; set; }
        public string ApplicationVersion { get; set; }
        public string Context { get; set; }
        /// <summary>
        /// This enables limited editting of the user settings
        /// to suport customizing export behavior.
        /// </summary>
        public Settings UserSettings
        {
            // The returned settings are the _userSettings read by ShouldRasterize, ExportRxRaster
            // and ExportVarietyZones.
            get { return _userSettings; }
        }

        /// <summary>
        /// Export a BaseData summary
        /// </summary>
        /// <param name="summary">The summary to export</param>
        /// <param name="folder">The directory the files should be writted to. Will be created if it doesn'texist</param>
        public void WriteFiles(Summary summary, string folder)
        {
            // WriterFlags.All lets the work order, prescription and variety steps all run.
            WriteFiles(summary, folder, WriterFlags.All);
        }

        /// <summary>
        /// Exports a set of Prescriptions (without an associated basedata summary).
        /// </summary>
        /// <param name="rxMaps">The Rx's to export.</param>
        /// <param name="path">he directory the files should be writted to. Will be created if it doesn'texist</param>
        /// <param name="isMetric">true if the rates defined in the Rx are metric</param>
        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric)
        {
            // The maps wait in _rxMaps until ExportRxs consumes them and resets the field to null.
            _rxMaps = rxMaps;
            // A null summary makes ExportResources return at once, and the Prescriptions-only flag
            // skips work orders, so only the given maps are written.
            WriteFiles(null, path, WriterFlags.Prescriptions);
        }

        private void WriteFiles(Summary summary, string folder, WriterFlags writeFlags)
        {
            // CreateDirectory also succeeds when the folder already exists.
            System.IO.Directory.CreateDirectory(folder);
            _repository = new IXRAREXRepository();
            _repository.OpenCard();
            _card = new IXRAREXSetupCard(folder);
            // Clearing the set lets a map exported in an earlier call be written again to this new
            // card.
            _exportedRxMaps.Clear();

            // Resources come first because the prescription and variety steps look up farms,
            // fields and products already on the card.
            ExportResources(summary);
            // Work orders with a prescription export it here. ExportRxs skips any map that has
            // already been exported.
            ExportWorkOrders(summary?.WorkOrders, writeFlags);
            // Summary maps and any maps queued by WritePrescriptions are combined here; maps
            // already written for a work order are skipped by ExportRx.
            ExportRxs(summary?.RxMaps, writeFlags);

            // The card is written before the repository card is closed; both steps depend on the
            // objects created above.
            _card.WriteCard(_repository);
            _repository.CloseCard();
        }

        #region Resources

        private void ExportResources(Summary summary)
        {
            // Happens on the prescription-only path, where the card gets no growers, products or
            // other resources.
            if (summary == null)
            {
                return;
            }

            // Products go before fields because ExportVarietyZones marks a cell valid only when
            // _card.GetProduct finds the variety, so a product exported later would leave its
            // zones empty.
            ExportProducts(summary);
            ExportOperators(summary);
            ExportGrowers(summary);
            ExportFarms(summary);
            ExportFields(summary);
            ExportMarkers(summary);
            ExportTags(summary);
        }

        private void ExportGrowers(Summary summary)
        {
            // One grower is created per client, named after it.
            foreach (var client in summary.Clients)
            {
                var grower = _card.CreateGrower(client);
                grower.Name = client.Name;
            }
        }

        private void ExportFarms(Summary summary)
        {
            foreach (var farm in summary.Farms)
            {
                var setupFarm = _card.CreateFarm(farm);
                setupFarm.Name = farm.Name;
                // The farm is linked to the grower of its client through GetOrCreateGrower.
                setupFarm.SetupGrower = _card.GetOrCreateGrower(farm.Client);
            }
        }

        private void ExportFields(Summary summary)
        {
            foreach (var field in summary.Fields)
            {
                // The farm is fetched or created so a field can be exported even if its farm was
                // not in summary.Farms.
                var setupFarm = _card.GetOrCreateFarm(field.Farm);

                var setupField = _card.CreateField(field, setupFarm);
                setupField.Name = field.Name;

                ExportBoundary(field, setupField);
                ExportGuidance(field, setupField);

                // Obstacles are reached through an extra interface of the setup field, looked up
                // by key and cast to the obstacle collection.
                var fieldObstacles =
                  (ICNHV2SetupObstacleColl)setupField.GetAdditionalInterface(CNHV2DAdditionalInterface.csCNHV2DAIKeySetupObstacleColl);

                foreach (var feature in field.Landmarks)
                {
                    ExportFeatures(feature, fieldObstacles);
                }

                // WriterFlags.All is passed here, so variety zones are written whenever a summary
                // is exported, whatever flags the caller used.
                ExportVarietyZones(field.VarietyMap, setupField, WriterFlags.All);
            }
        }

        /// <summary>
        /// Returns without touching the card when the field has no boundary.
        /// </summary>
        private void ExportBoundary(Field field, ICNHV2SetupField setupField)
        {
            if (field.Boundary == null)
            {
                return;
            }

            var setupBoundary = setupField.SetupBoundary;

            // Ring 0 of each polygon is its outer boundary and every later ring is a hole; a
            // polygon with three rings yields one outer and two inner boundary polygons.
            foreach (Polygon polygon in field.Boundary)
            {
                var ixrarexPolygon = setupBoundary.NewSetupBoundaryPolygon(CNHV2PolygonType.csCNHV2PTOuterBoundary);
                ExportPoints(polygon[0], ixrarexPolygon.SpatialPolygon);

                if (polygon.Count > 1)
                {
                    for (var i = 1; i < polygon.Count; i++)
                    {
                        ixrarexPolygon = setupBoundary.NewSetupBoundaryPolygon(CNHV2PolygonType.csCNHV2PTInnerBoundary);
                        ExportPoints(polygon[i], ixrarexPolygon.SpatialPolygon);
                    }
                }
            }
        }

        private void ExportFeatures(Landmark feature, ICNHV2SetupObstacleColl fieldObstacles)
        {
            if (feature.Geometry == null)
            {
                return;
            }

            // Polygon landmarks become outer-boundary obstacles; points and lines become
            // single-type obstacles.
            var ixrarexObstacle = fieldObstacles.NewSetupObstacle(feature.Geometry is Polygon ? CNHV2PolygonType.csCNHV2PTOuterBoundary : CNHV2PolygonType.csCNHV2PTSingle);

            ixrarexObstacle.Name = feature.Name;
            // Every landmark is written with the boundary obstacle type; the landmark kind is
            // carried only in the subtype.
            ixrarexObstacle.ObstacleType = CNHV2ObstacleType.csCNHV2OTBoundary;
            ixrarexObstacle.ObstacleSubType = GetObstacleType(feature.Type);

            if (feature.Geometry is Point)
            {
                // A point is wrapped in a one-point line so ExportPoints can write it like any
                // other ring.
                var ring = new Line();
                ring.Add(feature.Geometry as Point);
                ExportPoints(ring, ixrarexObstacle.SpatialPolygon);
            }
            else if (feature.Geometry is Line)
            {
                ExportPoints((Line)feature.Geometry, ixrarexObstacle.SpatialPolygon);
            }
            else if (feature.Geometry is Polygon)
            {
                // Only the outer ring of a polygon landmark is written; its holes are not
                // exported.
                ExportPoints(((Polygon)feature.Geometry)[0], ixrarexObstacle.SpatialPolygon);
            }
        }

        /// <summary>
        /// Appends the ring's points to the spatial polygon in ring order, as latitude then
        /// longitude; the point returned through ref is not used.
        /// </summary>
        private static void ExportPoints(Line ring, ICNHV2SpatialPolygon ixrarexPolygon)
        {
            foreach (var point in ring)
            {
                ICNHV2SpatialPoint ixrarexPoint = null;
                ixrarexPolygon.SpatialPointCollection.NewPoint(point.Latitude, point.Longitude, ref ixrarexPoint);
            }
        }

        /// <summary>
        /// Landmark types with no mapping below fall back to the plain boundary subtype.
        /// </summary>
        private CNHV2BoundaryObstacleType GetObstacleType(LandmarkType type)
        {
            switch (type)
            {
                case LandmarkType.DryWell:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTCreek;
                case LandmarkType.Lake:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTLake;
                case LandmarkType.Poi:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTPOI;
                case LandmarkType.Swale:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTSwale;
                case LandmarkType.Building:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTBuilding;
                case LandmarkType.Canal:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTCanal;
                case LandmarkType.Exclusion:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTNoSpray;
                case LandmarkType.Debris:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTDebris;
                case LandmarkType.Coop:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTCoop;
                default:
                    return CNHV2BoundaryObstacleType.csCNHV2BOTBoundary;
            }
        }

        /// <summary>
        /// Every pattern in a group shares one swath group id: the group's XREF if it is a valid
        /// SUID, otherwise the SUID of the first pattern that exported.
        /// </summary>
        private void ExportGuidance(Field field, ICNHV2SetupField setupField)
        {
            foreach (PatternGroup group in field.GuidanceGroups)
            {
                // For example, with an invalid XREF and patterns P1 and P2 that both export, P1's
                // SUID becomes the group id and P2 gets the same value.
                var swathGroup = group.XREF;
                if (!Helper.IsValidSUID(swathGroup))
                {
                    swathGroup = null;
                }

                foreach (var pattern in group.Patterns)
                {
                    var guidance = ExportGuidancePattern(pattern, setupField);
                    // Patterns that produce no guidance are skipped and never supply the group id.
                    if (guidance == null)
                    {
                        continue;
                    }

                    if (swathGroup == null)
                    {
                        swathGroup = guidance.SUID;
                    }

                    guidance.SwathGroup = swathGroup;
                }

            }

            // Multi-swath lines follow the same grouping rule, but each line is always written as
            // a curve of the multi-swath type.
            foreach (MultiSwathGroup group in field.MultiSwathGroups)
            {
                var swathGroup = group.XREF;
                if (!Helper.IsValidSUID(swathGroup))
                {
                    swathGroup = null;
                }

                foreach (var pattern in group.Lines)
                {
                    var guidance = FromCurve(pattern, setupField, CNHV2SwathType.csCNHV2STMultiSwathLine);
                    if (guidance != null)
                    {
                        guidance.Name = pattern.Name;
                        // A missing width or swath number becomes 0 and a missing update time
                        // becomes the current local time.
                        guidance.SwathWidth = pattern.SwathWidth ?? 0;
                        guidance.SwathNumber = pattern.SwathNumber ?? 0;
                        guidance.DateCreated = pattern.UpdatedUTC ?? DateTime.Now;
                        // DateModified is always one second after DateCreated.
                        guidance.DateModified = guidance.DateCreated.AddSeconds(1);

                        if (swathGroup == null)
                        {
                            swathGroup = guidance.SUID;
                        }

                        guidance.SwathGroup = swathGroup;
                    }                    
                }
            }
        }

        /// <summary>
        /// Dispatches on the runtime pattern type and then sets the shared name, width and dates;
        /// unknown types return null.
        /// </summary>
        private ICNHV2SetupGuidance ExportGuidancePattern(Pattern pattern, ICNHV2SetupField setupField)
        {
            ICNHV2SetupGuidance guidance = null;

            if (pattern is ABLine)
            {
                guidance = FromABLine((ABLine)pattern, setupField);
            }
            else if (pattern is Headland)
            {
                guidance = FromHeadland((Headland)pattern, setupField);
            }
            else if (pattern is Spiral)
            {
                guidance = FromSpiral((Spiral)pattern, setupField);
            }
            else if (pattern is Curve)
            {
                guidance = FromCurve((Curve)pattern, setupField);
            }
            else if (pattern is Pivot)
            {
                guidance = FromPivot((Pivot)pattern, setupField);
            }

            if (guidance != null)
            {
                guidance.Name = pattern.Name;
                guidance.SwathWidth = pattern.SwathWidth ?? 0;
                // Creation time is the time of export, not a value taken from the pattern.
                guidance.DateCreated = DateTime.Now;
                guidance.DateModified = guidance.DateCreated.AddSeconds(1);
            }

            return guidance;
        }

        private ICNHV2SetupGuidance FromABLine(ABLine abLine, ICNHV2SetupField setupField)
        {
            ICNHV2SetupGuidance guidance = null;
            // An AB line missing either endpoint produces no guidance.
            if (abLine.A != null && abLine.B != null)
            {
                guidance = setupField.SetupGuidanceCollection.NewSetupGuidance();
                guidance.SwathType = CNHV2SwathType.csCNHV2STABLine;
                ExportVertex(guidance, abLine.A);
                ExportVertex(guidance, abLine.B);
            }

            return guidance;
        }

        private ICNHV2SetupGuidance FromHeadland(Headland headland, ICNHV2SetupField setupField)
        {
            var guidance = FromCurve(headland, setupField, CNHV2SwathType.csCNHV2STInterHeadlandsAC);

            if (guidance != null)
            {
                // A headland with no swath count is written with 3 headlands.
                guidance.NumberOfHeadlands = headland.NumberOfSwaths ?? 3;
            }

            return guidance;
        }

        private ICNHV2SetupGuidance FromSpiral(Spiral spiral, ICNHV2SetupField setupField)
        {
            var guidance = FromCurve(spiral, setupField, CNHV2SwathType.csCNHV2STSpiral);
            return guidance;
        }

        private ICNHV2SetupGuidance FromMultiSwath(Pattern pattern, ICNHV2SetupField setupField)
        {
            var guidance = FromCurve((Curve)pattern, setupField, CNHV2SwathType.csCNHV2STMultiSwathLine);
            return guidance;
        }

        /// <summary>
        /// Curves with fewer than two points produce no guidance, otherwise vertices are appended
        /// in order under the given swath type, which defaults to an AB curve.
        /// </summary>
        private ICNHV2SetupGuidance FromCurve(Curve curve, ICNHV2SetupField setupField, CNHV2SwathType type = CNHV2SwathType.csCNHV2STABCurve)
        {
            ICNHV2SetupGuidance guidance = null;
            if (curve.Points.Count >= 2)
            {
                guidance = setupField.SetupGuidanceCollection.NewSetupGuidance();
                guidance.SwathType = type;

                // A two-point curve gets its midpoint inserted, giving three vertices; endpoints
                // (0, 0) and (2, 4) gain (1, 2) between them.
                if (curve.Points.Count == 2)
                {
                    ExportVertex(guidance, curve.Points[0]);
                    ExportVertex(guidance, Midpoint(curve.Points[0], curve.Points[1]));
                    ExportVertex(guidance, curve.Points[1]);
                }
                else
                {
                    foreach (var point in curve.Points)
                    {
                        ExportVertex(guidance, point);
                    }
                }
            }

            return guidance;
        }

        private ICNHV2SetupGuidance FromPivot(Pivot pivot, ICNHV2SetupField setupField)
        {
            ICNHV2SetupGuidance guidance = null;
            // A pivot needs a center and a positive radius; otherwise no guidance is created.
            if (pivot.Center != null && pivot.Radius > 0)
            {
                guidance = setupField.SetupGuidanceCollection.NewSetupGuidance();
                guidance.SwathType = CNHV2SwathType.csCNHV2STCircle;

                // Three points on the circle, at 0, 90 and 180 from the center in the local
                // tangent plane, are written as the circle's vertices.
                var ltp = new LocalTangentPlane(pivot.Center);

                ExportVertex(guidance, ltp.MoveAlong(pivot.Center, pivot.Radius, 0));
                ExportVertex(guidance, ltp.MoveAlong(pivot.Center, pivot.Radius, 90));
                ExportVertex(guidance, ltp.MoveAlong(pivot.Center, pivot.Radius, 180));
            }

            return guidance;
        }

        /// <summary>
        /// Plain average of the latitudes and the longitudes of the two points.
        /// </summary>
        private Point Midpoint(Point a, Point b)
        {
            return new Point
            {
                Latitude = (a.Latitude + b.Latitude) / 2,
                Longitude = (a.Longitude + b.Longitude) / 2
            };
        }

        private void ExportVertex(ICNHV2SetupGuidance guidance, Point vertex)
        {
            ICNHV2SpatialPoint ixrarexPoint = null;
            guidance.SpatialPointCollection.NewPoint(vertex.Latitude, vertex.Longitude, ref ixrarexPoint);
        }

        private void ExportOperators(Summary summary)
        {
            // One operator per summary operator, named after it.
            foreach (var op in summary.Operators)
            {
                var grower = _card.CreateOperator(op);
                grower.Name = op.Name;
            }
        }

        private void ExportProducts(Summary summary)
        {
            // Commodity products are skipped; a tank mix referring to one still reaches it through
            // the recursive call in ExportProduct.
            foreach (var product in summary.Products.Where(o => !o.IsCommodity()))
            {
                ExportProduct(product);
            }
        }

        private void ExportProduct(Product product)
        {
            // A product already on the card under this XREF is not written again, which also
            // guards the recursive ingredient export.
            var existingProduct = _card.GetProduct(product.XREF);
            if (existingProduct != null)
            {
                return;
            }

            var exported = _card.CreateProduct(product);
            exported.Name = product.Name;
            exported.Form = GetProductForm(product);
            exported.Usage = GetProductUsage(product);
            exported.IsMix = product.IsTankMix();
            exported.DefaultApplicationRate = product.DefaultRate;
            exported.MinimumApplicationRate = product.MinRate;
            exported.MaximumApplicationRate = product.MaxRate;

            if (product.IsTankMix())
            {
                var tankMix = (TankMix)product;
                exported.IsFormula = true;

                if (tankMix.MixFormat == TankMixFormat.GramPerKg)
                {
                    // Gram-per-kg mixes have their total scaled by TankMixRateConversion; other
                    // formats pass the quantity unchanged.
                    exported.MixTotalAmount = tankMix.RecipeQuantity * TankMixRateConversion;
                }
                else
                {
                    exported.MixTotalAmount = tankMix.RecipeQuantity;
                }

                // Components are cleared before being added from the ingredient list.
                exported.ProductMixComponentCollection.RemoveAll();

                foreach (var ingredient in tankMix.Ingredients.AsEnumerable<TankMixIngredient>())
                {
                    // Each ingredient is exported first, recursively for nested mixes, so the
                    // GetProduct lookup just below can find it.
                    ExportProduct(ingredient.MixComponent);

                    var ixrarexProduct = _card.GetProduct(ingredient.MixComponent.XREF);
                    if (ixrarexProduct != null)
                    {
                        // The ingredient amount is scaled the same way as the mix total, so both
                        // use the same unit.
                        var amount = tankMix.MixFormat == TankMixFormat.GramPerKg ? ingredient.Quantity * TankMixRateConversion : ingredient.Quantity;
                        exported.ProductMixComponentCollection.AddComponent(ixrarexProduct, amount);
                    }
                }
            }
            else if (product.IsChemical())
            {
                var chemical = (Chemical)product;
                exported.IsRestricted = chemical.Restricted;

                // EPA number and manufacturer are set only when present, leaving the card's own
                // values otherwise.
                if (chemical.EPANumber != null)
                {
                    exported.EPANumber = chemical.EPANumber;
                }

                if (chemical.Manufacturer != null)
                {
                    exported.Manufacturer = chemical.Manufacturer;
                }
            }
        }

        /// <summary>
        /// Product forms with no match here are written as unknown.
        /// </summary>
        private CNHV2ProductForm GetProductForm(Product product)
        {
            switch (product.Form)
            {
                case ProductForm.Gel:
                    return CNHV2ProductForm.csCNHV2PFGel;
                case ProductForm.Granule:
                    return CNHV2ProductForm.csCNHV2PFGranules;
                case ProductForm.Powder:
                    return CNHV2ProductForm.csCNHV2PFPowder;
                case ProductForm.Liquid:
                    return CNHV2ProductForm.csCNHV2PFLiquid;
                default:
                    return CNHV2ProductForm.csCNHV2PFUnknown;
            }
        }

        /// <summary>
        /// Tests run in a fixed order and the first match wins, so a product that is both a carrier
        /// and a fertilizer is written as a carrier.
        /// </summary>
        private CNHV2ProductUsage GetProductUsage(Product product)
        {
            if (product.IsCarrier())
            {
                return CNHV2ProductUsage.csCNHV2PUCarrier;
            }

            if (product.IsFertilizer())
            {
                return CNHV2ProductUsage.csCNHV2PUFertilizer;
            }

            if (product.IsChemical())
            {
                var chemical = (Chemical)product;

                // Chemical types other than fungicide, herbicide and insecticide are written as
                // unknown.
                switch (chemical.Type)
                {
                    case ChemicalType.Fungicide:
                        return CNHV2ProductUsage.csCNHV2PUFungicide;
                    case ChemicalType.Herbicide:
                        return CNHV2ProductUsage.csCNHV2PUHerbicide;
                    case ChemicalType.Insecticide:
                        return CNHV2ProductUsage.csCNHV2PUInsecticide;
                    default:
                        return CNHV2ProductUsage.csCNHV2PUUnknown;
                }
            }

            if (product.IsSeed())
            {
                return CNHV2ProductUsage.csCNHV2PUSeed;
            }

            // Commodities map to the tank mix usage here, although ExportProducts does not export
            // them directly.
            if (product.IsTankMix() || product.IsCommodity())
            {
                return CNHV2ProductUsage.csCNHV2PUTankMix;
            }

            return CNHV2ProductUsage.csCNHV2PUUnknown;
        }

        private void ExportTags(Summary summary)
        {
            foreach (var tag in summary.Tags)
            {
                var setupTag = _card.CreateTag(tag);
                setupTag.Name = tag.Name;
            }
        }

        private void ExportMarkers(Summary summary)
        {
            // Only the first 12 markers are written; any further markers are dropped.
            foreach (var marker in summary.Markers.Take(12))
            {
                var ixrarexMarker = _card.CreateMarker(marker);
                ixrarexMarker.Name = marker.Name;
                ixrarexMarker.IsLatched = marker.IsLatched;
            }
        }
        #endregion

        #region WorkOrders

        private void ExportWorkOrders(ICollection<WorkOrder> workOrders, WriterFlags writeFlags)
        {
            // Skipped unless the caller's flags include work orders, which WritePrescriptions
            // never sets.
            if (!writeFlags.HasFlag(WriterFlags.WorkOrders))
            {
                return;
            }

            if (workOrders == null)
            {
                return;
            }

            foreach (var workOrder in workOrders)
            {
                // Work orders without a prescription add nothing to the card.
                if (workOrder.RxMap != null)
                {
                    ExportRx(workOrder.RxMap);
                }
            }
        }
        #endregion

        #region Rx

        /// <summary>
        /// Maps queued by WritePrescriptions, waiting for ExportRxs.
        /// </summary>
        private IEnumerable<RxMap> _rxMaps;
        /// <summary>
        /// Maps already written to the current card; cleared at the start of each WriteFiles call.
        /// </summary>
        private readonly HashSet<RxMap> _exportedRxMaps = new HashSet<RxMap>();

        private void ExportRxs(ICollection<RxMap> rxMaps, WriterFlags writeFlags)
        {
            if (!writeFlags.HasFlag(WriterFlags.Prescriptions))
            {
                return;
            }

            IEnumerable<RxMap> rx;
            // When both sources exist, summary maps come first and the queued maps follow.
            if (rxMaps != null && _rxMaps != null)
            {
                rx = rxMaps.Concat(_rxMaps);
            }
            else
            {
                rx = rxMaps ?? _rxMaps;
            }

            // With no summary and no pending maps there is nothing to export.
            if (rx == null)
            {
                return;
            }

            foreach (var rxMap in rx)
            {
                ExportRx(rxMap);
            }

            // Clears the queue so the same maps are not written by a later export.
            _rxMaps = null;
        }

        private void ExportRx(RxMap rx)
        {
            // HashSet.Add returns false for a map already in the set, so a map shared by a work
            // order and the summary list is written once.
            if (!_exportedRxMaps.Add(rx))
            {
                return;
            }
            // The farm and field are looked up by XREF and created when missing, so prescriptions
            // exported without a summary still sit under a farm and field.
            var setupFarm = _card.GetFarm(rx.Field.Farm?.XREF) ?? _card.CreateFarm(rx.Field.Farm);
            var setupField = _card.GetField(rx.Field.XREF, rx.Field.Farm?.XREF) ?? _card.CreateField(rx.Field, setupFarm);
            setupField.Name = rx.Field.Name;

            if (ShouldRasterize(rx))
            {
                ExportRxRaster(rx);
            }
            else
            {
                ExportRxPolygons(rx);
            }
        }

        /// <summary>
        /// Rasterizes when the user asked for grids, when the polygon count reaches the configured
        /// maximum (with a maximum of 500, exactly 500 polygons are rasterized), or when any
        /// polygon has holes, which the polygon format cannot carry.
        /// </summary>
        private bool ShouldRasterize(RxMap rx)
        {
            return _userSettings.ExportRxAsGrids ||
                   rx.Polygons.Count >= Properties.Settings.Default.MaxNumberOfRxPolygons ||
                   HasAnyInteriorCycles(rx);
        }

        private void ExportRxPolygons(RxMap rx)
        {
            // The farm and field created or found by ExportRx are fetched again here.
            var setupFarm = _card.GetFarm(rx.Field.Farm?.XREF) ?? _card.CreateFarm(rx.Field.Farm);
            var setupField = _card.GetField(rx.Field.XREF, rx.Field.Farm?.XREF) ?? _card.CreateField(rx.Field, setupFarm);

            // One polygon prescription is created per channel, each tied to that channel's
            // product, which is created if not yet on the card.
            foreach (var channel in rx.Channels)
            {
                var setupProduct = _card.GetProduct(channel.Product.XREF) ?? _card.CreateProduct(channel.Product);
                var setupRx = setupField.SetupPrescriptionCollection.NewTypedPrescription(CNHV2PrescriptionType.csCNHV2PTPoly);
                setupRx.Name = rx.Name;
                setupRx.ProductSUID = setupProduct.SUID;
                setupRx.ProductForm = setupProduct.Form;
                setupRx.DefaultApplicationRate = channel.DefaultRate;

                foreach (var polygon in rx.Polygons)
                {
                    // A polygon's Values hold one rate per channel in channel order; with Values
                    // [120, 30], the first channel writes 120 and the second 30.
                    double rate = polygon.Values[rx.Channels.IndexOf(channel)];
                    var ixrarexPolygon = setupRx.NewPolygon(rate);
                    // Only the outer ring of each polygon is written, which is why ShouldRasterize
                    // sends maps with holes to the grid path.
                    ExportPoints(polygon.Geometry[0], ixrarexPolygon);
                }
            }
        }

        private void ExportRxRaster(RxMap rx)
        {
            // A map with no polygons writes no grid at all.
            if (rx == null || !rx.Polygons.Any())
            {
                return;
            }

            var setupField = _card.GetField(rx.Field.XREF, rx.Field.Farm?.XREF);
            // The grid covers the bounding rectangle of every polygon, with cell counts and sizes
            // chosen by GetRasterSettings under the RxGridSetup limits.
            var extents = PolygonUtilities.GetBoundingRect(rx.Polygons, p => p.Geometry);

            int gridWidth, gridHeight;
            double xSize, ySize;
            PolygonUtilities.GetRasterSettings(extents, _userSettings.RxGridSetup, out gridWidth, out gridHeight, out xSize, out ySize);
            // The rasterized values are indexed as channel, column, row, so one rasterization
            // serves all channels.
            var grid = PolygonUtilities.Rasterize(rx, extents.Left, extents.Bottom, gridWidth, gridHeight, xSize, ySize);

            for (var i = 0; i < rx.Channels.Count; i++)
            {
                var channel = rx.Channels[i];
                var setupProduct = _card.GetProduct(channel.Product.XREF) ?? _card.CreateProduct(channel.Product);
                var setupRx = setupField.SetupPrescriptionCollection.NewTypedPrescription(CNHV2PrescriptionType.csCNHV2PTGrid);
                setupRx.Name = rx.Name;
                setupRx.ProductSUID = setupProduct.SUID;
                setupRx.ProductForm = setupProduct.Form;
                setupRx.DefaultApplicationRate = channel.DefaultRate;

                // The grid origin is the lower-left corner of the extents, passed bottom first,
                // then left, with cell height before width.
                var ixrarexGrid = setupRx.NewGrid(extents.Bottom, extents.Left, ySize, xSize, gridWidth, gridHeight);

                for (var x = 0; x < gridWidth; x++)
                {
                    for (var y = 0; y < gridHeight; y++)
                    {
                        var index = ixrarexGrid.IndexForCell(x, y);
                        double? value;
                        try
                        {
                            // A cell whose lookup throws is written as a valid cell with rate 0.
                            value = grid[i, x, y];
                        }
                        catch (Exception)
                        {
                            value = 0.0;
                        }

                        // A null value marks a cell invalid and writes no rate; any other value
                        // marks it valid and stores its rate.
                        ixrarexGrid.SetCellValid(index, value != null);
                        if (value != null)
                        {
                            setupRx.SetAttributeValue(index, value.Value);
                        }
                    }
                }
            }
        }

        private static bool HasAnyInteriorCycles(RxMap rx)
        {
            // A geometry with more than one ring has at least one hole.
            return rx.Polygons.Any(p => p.Geometry.Count > 1);
        }
        #endregion

        #region Variety

        private void ExportVarietyZones(VarietyMap varietyMap, ICNHV2SetupField field, WriterFlags writeFlags)
        {
            // ExportFields always passes WriterFlags.All, so this check passes on the field path.
            if (!writeFlags.HasFlag(WriterFlags.VarietyMaps))
            {
                return;
            }

            // A missing map or one without polygons creates no variety zones.
            if (varietyMap == null || !varietyMap.Polygons.Any())
            {
                return;
            }

            // Variety zones use the same bounding rectangle and raster sizing as prescription
            // grids, but under VarietyGridSetup, which also has a minimum cell size.
            var extents = PolygonUtilities.GetBoundingRect(varietyMap.Polygons, p => p.Polygon);

            int gridWidth, gridHeight;
            double xSize, ySize;
            PolygonUtilities.GetRasterSettings(extents, _userSettings.VarietyGridSetup, out gridWidth, out gridHeight, out xSize, out ySize);
            var grid = PolygonUtilities.Rasterize(varietyMap, extents.Left, extents.Bottom, gridWidth, gridHeight, xSize, ySize);

            var setupZones = field.CreateVarietyZones(extents.Left, extents.Bottom, ySize, xSize, gridWidth, gridHeight);
            for (var x = 0; x < gridWidth; x++)
            {
                for (var y = 0; y < gridHeight; y++)
                {
                    var index = setupZones.Grid.IndexForCell(x, y);
                    // Each rasterized cell holds a variety whose XREF is looked up on the card; an
                    // empty cell or a variety not exported as a product leaves the cell invalid
                    // with no product assigned.
                    var setupProduct = _card.GetProduct(grid[x, y]?.XREF);
                    setupZones.Grid.SetCellValid(index, setupProduct != null);
                    if (setupProduct != null)
                    {
                        setupZones.AssignProduct(index, setupProduct);
                    }
                }
            }
        }
        #endregion
    }
}
