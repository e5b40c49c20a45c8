/*
 * Converts objects read through the CyleTo2 CNHV2 interfaces (card, farm, task, field, guidance,
 * obstacle and product-form values) into this farm model's types: Client, Crop, TaskType,
 * MultiPolygon, PatternGroup, MultiSwathGroup, Landmark and unit enums. Every member is a static,
 * stateless conversion, so callers may use them in any order. The only shared state is what
 * callers pass in, such as the Summary crop list in GetCrop. Field geometry flows through
 * GetBoundary, GetGuidance, GetMultiSwathGroups and GetFeatures, which copy latitude and longitude
 * into model Points. The private To* helpers each build one guidance Pattern for GetGuidance or
 * GetMultiSwathGroups.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CyleTo2;
    using Brimeto.Ag.FarmModel.Guidance;
    using Brimeto.Ag.FarmModel.Rasterization;
    using Brimeto.Ag.FarmModel.Spatial;

    /// <summary>
    /// Provides IXRAREX information
    /// </summary>
    public static class IXRAREXInfo
    {
        /// <summary>
        /// Gets the grower.
        /// </summary>
        /// <param name="card">The card.</param>
        /// <param name="farm">The farm.</param>
        /// <returns>An instance of Client (Grower)</returns>
        public static Client GetGrower(ICNHV2Card card, ICNHV2Farm farm)
        {
            // The grower SUID is copied into a local because C# cannot pass a property by ref, and
            // IsGrowerInColl takes both arguments by ref.
            var suid = farm.GrowerSUID;
            ICNHV2Grower growerItem = null;
            // When the farm's grower SUID is found in the card's grower collection, growerItem is
            // filled through the ref argument and the collection's entry supplies the SUID and
            // name.
            if (card.GrowerCollection.IsGrowerInColl(ref suid, ref growerItem))
            {
                return new Client(growerItem.SUID) { Name = growerItem.Name };
            }

            // If the lookup fails, the client is built from the SUID and name stored on the farm
            // itself, so a Client is returned in both cases.
            return new Client(farm.GrowerSUID) { Name = farm.GrowerName };
        }

        /// <summary>
        /// Gets the crop.
        /// </summary>
        /// <param name="cropID">Crop ID</param>
        /// <param name="summary">Summary made by TAFM Generic</param>
        /// <returns>An isntance of Crop</returns>
        public static Crop GetCrop(int cropID, Summary summary)
        {
            IXRAREXCrop crop = IXRAREXCrop.GetCrop(cropID);
            // The model key is the text "crop" followed by the numeric ID, so crop ID 7 gives the
            // key "crop7", and the name comes from the IXRAREXCrop entry for that ID.
            Crop clone = new Crop("crop" + cropID) { Name = crop.Name };
            // The result is whatever Helper.GetOrAdd returns for summary.Crops and the clone, so
            // callers should use the returned Crop rather than the clone built above.
            return Helper.GetOrAdd(summary.Crops, clone);
        }

        /// <summary>
        /// Gets the type of the operation.
        /// Sometimes IXRAREX file has the operation type as other but the datasets are typed. This function figures the actual type
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns>The IXRAREX operation type</returns>
        public static CNHV2OperationType GetOperationType(ICNHV2Task task)
        {
            // The datasets are cast once into a lazy sequence, and each Any call below enumerates
            // it again from the start.
            var datasets = task.DatasetCollection.Cast<ICNHV2Dataset>();
            // Grain harvest data is checked first, so a task holding both grain and cotton harvest
            // datasets is reported as grain harvesting.
            if (datasets.Any(ds => ds.Type == CNHV2DatasetType.CNHV2DatasetTypeHarvestFileData))
            {
                return CNHV2OperationType.CNHV2OperationTypeHarvesting;
            }

            if (datasets.Any(ds => ds.Type == CNHV2DatasetType.CNHV2DatasetTypeCottonHarvestFileData))
            {
                return CNHV2OperationType.CNHV2OperationTypeCottonHarvester;
            }

            // With no harvest dataset of either kind, the operation type stored on the task is
            // used unchanged.
            return task.OperationType;
        }

        /// <summary>
        /// Gets the name of the operation.
        /// </summary>
        /// <param name="type">The type to evaluate</param>
        /// <returns>The string name of the operation type</returns>
        public static string GetOperationName(CNHV2OperationType type)
        {
            // Each operation type maps to a fixed display label, and the default branch covers
            // every value not listed.
            switch (type)
            {
                case CNHV2OperationType.CNHV2OperationTypeBaling:
                    return "Bale";
                case CNHV2OperationType.CNHV2OperationTypeSugarcaneHarvester:
                    return "Harvesting (Cane)";
                case CNHV2OperationType.CNHV2OperationTypeCottonHarvester:
                    return "Harvesting (Cotton)";
                case CNHV2OperationType.CNHV2OperationTypeForageHarvester:
                    return "Harvesting (Forage)";
                case CNHV2OperationType.CNHV2OperationTypeHarvesting:
                    return "Harvesting (Grain)";
                case CNHV2OperationType.CNHV2OperationTypeGrapeHarvester:
                    return "Harvesting (Grape)";
                case CNHV2OperationType.CNHV2OperationTypeChopping:
                    return "Chopping";
                case CNHV2OperationType.CNHV2OperationTypeCondition:
                    return "Condition";
                case CNHV2OperationType.CNHV2OperationTypeDebuddying:
                    return "Debudding";
                case CNHV2OperationType.CNHV2OperationTypeDrilling:
                    return "Drilling";
                case CNHV2OperationType.CNHV2OperationTypeFertilizingDry:
                    return "Fertilizing (Dry)";
                case CNHV2OperationType.CNHV2OperationTypeFertilizingLiquid:
                    return "Fertializing (Liquid)";
                case CNHV2OperationType.CNHV2OperationTypeHauling:
                    return "Hauling";
                case CNHV2OperationType.CNHV2OperationTypeLeafRemoving:
                    return "Leaf Removing";
                case CNHV2OperationType.CNHV2OperationTypeMowing:
                    return "Mowing";
                case CNHV2OperationType.CNHV2OperationTypeOther:
                    return "Other";
                case CNHV2OperationType.CNHV2OperationTypePlanting:
                    return "Planting";
                case CNHV2OperationType.CNHV2OperationTypePrePruning:
                    return "Pre-Pruning";
                case CNHV2OperationType.CNHV2OperationTypePruning:
                    return "Pruning";
                case CNHV2OperationType.CNHV2OperationTypeRoading:
                    return "Roading";
                case CNHV2OperationType.CNHV2OperationTypeSeeding:
                    return "Seeding";
                case CNHV2OperationType.CNHV2OperationTypeSiteVerification:
                    return "Site Verification";
                case CNHV2OperationType.CNHV2OperationTypeSoilSampling:
                    return "Soil Sampling";
                case CNHV2OperationType.CNHV2OperationTypeSpraying:
                    return "Spraying";
                case CNHV2OperationType.CNHV2OperationTypeSpreading:
                    return "Spreading";
                case CNHV2OperationType.CNHV2OperationTypeSwath:
                    return "Swath";
                case CNHV2OperationType.CNHV2OperationTypeTilling:
                    return "Tilling";
                case CNHV2OperationType.CNHV2OperationTypeTrimming:
                    return "Trimming";
                // Any value without its own case, including values added to the enum later, gets
                // the label "Unknown".
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Gets the serial number for the current task
        /// </summary>
        /// <param name="task">IXRAREX V2 task</param>
        /// <returns>The serial number if found.</returns>
        public static int? GetSerialNumber(ICNHV2Task task)
        {
            // The product property on the task itself takes priority over any dataset value.
            var serial = Helper.GetProperty<int>(task, CNHV2PropertyType.CNHV2PropertyTypeProduct);
            if (serial.HasValue)
            {
                return serial;
            }

            // Datasets are searched in collection order, and the first one with a product property
            // value wins.
            foreach (ICNHV2Dataset ds in Helper.AsEnumerable(task.DatasetCollection))
            {
                serial = Helper.GetProperty<int>(ds, CNHV2PropertyType.CNHV2PropertyTypeProduct);
                if (serial.HasValue)
                {
                    return serial;
                }
            }

            // Null means neither the task nor any of its datasets carries a product property.
            return null;
        }

        /// <summary>
        /// Gets the taf m operation type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>An instance of TAFM Task Type</returns>
        public static TaskType GetTAFMOperationType(CNHV2OperationType type)
        {
            // Several operation types collapse into one model TaskType; for example all seven
            // harvester and baling variants become Harvest.
            switch (type)
            {
                case CNHV2OperationType.CNHV2OperationTypeHarvesting:
                case CNHV2OperationType.CNHV2OperationTypeSugarcaneHarvester:
                case CNHV2OperationType.CNHV2OperationTypeGrapeHarvester:
                case CNHV2OperationType.CNHV2OperationTypeForageHarvester:
                case CNHV2OperationType.CNHV2OperationTypeChopping:
                case CNHV2OperationType.CNHV2OperationTypeBaling:
                case CNHV2OperationType.CNHV2OperationTypeCottonHarvester:
                    return TaskType.Harvest;
                case CNHV2OperationType.CNHV2OperationTypeSpreading:
                    return TaskType.Spreading;
                // Dry fertilizing is grouped with spreading, while liquid fertilizing below is
                // grouped with spraying.
                case CNHV2OperationType.CNHV2OperationTypeFertilizingDry:
                    return TaskType.Spreading;
                case CNHV2OperationType.CNHV2OperationTypeFertilizingLiquid:
                    return TaskType.Spraying;
                case CNHV2OperationType.CNHV2OperationTypePlanting:
                case CNHV2OperationType.CNHV2OperationTypeSeeding:
                case CNHV2OperationType.CNHV2OperationTypeDrilling:
                    return TaskType.Planting;
                // Tilling and Condition are both treated as land preparation.
                case CNHV2OperationType.CNHV2OperationTypeTilling:
                    return TaskType.LandPrep;
                case CNHV2OperationType.CNHV2OperationTypeSpraying:
                    return TaskType.Spraying;
                case CNHV2OperationType.CNHV2OperationTypeSoilSampling:
                    return TaskType.SoilTest;
                case CNHV2OperationType.CNHV2OperationTypeCondition:
                    return TaskType.LandPrep;
                case CNHV2OperationType.CNHV2OperationTypeHauling:
                case CNHV2OperationType.CNHV2OperationTypeRoading:
                    return TaskType.Transport;
                // Types such as Mowing, Pruning, Swath or Other have no model equivalent and fall
                // through to Unknown.
                default:
                    {
                        return TaskType.Unknown;
                    }
            }
        }

        /// <summary>
        /// Determines whether the specified field has boundary cycles.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>A value indicating whether there are boundary cycles</returns>
        public static bool HasBoundaryCycles(ICNHV2Field field)
        {
            // A field without a boundary object has no cycles, and this check keeps GetBoundary
            // from reading field.Boundary when it is null.
            var boundary = field.Boundary;
            if (boundary == null)
            {
                return false;
            }

            // Only Boundary or General polygons with at least four points count, so a triangle
            // stored as three points does not qualify.
            var bounds = from polygon in Helper.AsEnumerable(boundary.BoundaryPolygonCollection)
                         where (polygon.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypeBoundary || polygon.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypeGeneral)
                                   && polygon.SpatialPolygon.SpatialPointCollection.Count >= 4
                         select polygon;
            // Projecting each match to true and calling Any gives true as soon as one qualifying
            // polygon exists.
            return bounds.Select(polygon => true).Any();
        }

        /// <summary>
        /// Gets the boundary for the IXRAREX field.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>An instance of Polygon</returns>
        public static MultiPolygon GetBoundary(ICNHV2Field field)
        {
            // An empty MultiPolygon, not null, is returned when the field has no usable cycles.
            MultiPolygon boundary = new MultiPolygon();
            // HasBoundaryCycles also guards the field.Boundary access below, which would fail on a
            // null boundary.
            if (!HasBoundaryCycles(field))
            {
                return boundary;
            }

            // The same four-point minimum used in HasBoundaryCycles is applied here before
            // splitting by polygon type.
            var bounds = from o in Helper.AsEnumerable(field.Boundary.BoundaryPolygonCollection)
                         where o.SpatialPolygon.SpatialPointCollection.Count >= 4
                         select o;
            // Each Boundary-type polygon becomes its own Polygon with one ring. This loop must run
            // before the General loop so that the parent search below has polygons to search.
            foreach (var edge in bounds.Where(o => o.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypeBoundary))
            {
                Polygon poly = new Polygon();
                Line line = new Line();
                // Points are copied into the ring in source order, and no closing point is added
                // or removed.
                foreach (var point in Helper.AsEnumerable(edge.SpatialPolygon.SpatialPointCollection))
                {
                    var p = new Point
                                {
                                    Latitude = point.Latitude,
                                    Longitude = point.Longitude
                                };
                    line.Add(p);
                }

                poly.Add(line);
                boundary.Add(poly);
            }

            // General-type polygons are built as rings too, but they are added to an existing
            // polygon rather than becoming polygons of their own.
            foreach (var edge in bounds.Where(o => o.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypeGeneral))
            {
                Line line = new Line();
                foreach (var point in Helper.AsEnumerable(edge.SpatialPolygon.SpatialPointCollection))
                {
                    var p = new Point
                    {
                        Latitude = point.Latitude,
                        Longitude = point.Longitude
                    };
                    line.Add(p);
                }

                // The parent is the first Boundary polygon, in the order added above, whose area
                // contains the ring's first point.
                var parent = boundary.FirstOrDefault(o => PolygonUtilities.PointInPoly(line.First(), o));

                // A General ring whose first point lies in no Boundary polygon is dropped. If the
                // field has only General polygons, the result stays empty even though
                // HasBoundaryCycles returned true.
                if (parent != null)
                {
                    parent.Add(line);
                }
            }

            return boundary;
        }

        /// <summary>
        /// Gets the guidance.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>A list of PatternGroups</returns>
        public static List<PatternGroup> GetGuidance(ICNHV2Field field)
        {
            // Groups are kept in the order their SwathGroup key first appears among the guidance
            // items.
            var patterns = new List<PatternGroup>();
            // Multi-swath items are excluded here; GetMultiSwathGroups handles them instead.
            foreach (ICNHV2Guidance item in Helper.AsEnumerable(field.GuidanceCollection).Where(o => o.SwathType != CNHV2SwathType.CNHV2SwathTypeMultiSwath))
            {
                Pattern newPattern = null;
                // Each swath type has its own converter. Types without one leave newPattern null,
                // and that item is skipped.
                switch (item.SwathType)
                {
                    case CNHV2SwathType.CNHV2SwathTypeABLine:
                        newPattern = ToABLine(item);
                        break;
                    case CNHV2SwathType.CNHV2SwathTypeSpiral:
                        newPattern = ToSpiral(item);
                        break;
                    case CNHV2SwathType.CNHV2SwathTypeHeadland:
                        newPattern = ToHeadland(item);
                        break;
                    case CNHV2SwathType.CNHV2SwathTypeGPS:
                        newPattern = ToCurve(item);
                        break;
                    case CNHV2SwathType.CNHV2SwathTypePivot:
                        newPattern = ToPivot(item);
                        break;
                    case CNHV2SwathType.CNHV2SwathTypeMultiSwathHeading:
                    case CNHV2SwathType.CNHV2SwathTypeMultiSwath:
                    case CNHV2SwathType.CNHV2SwathTypeMixed:
                        break;
                    default:
                        break;
                }

                // A null pattern, for example a pivot that could not be solved, adds nothing and
                // creates no group.
                if (newPattern != null)
                {
                    newPattern.Name = item.Name;
                    newPattern.UpdatedUTC = item.DateModified;
                    newPattern.SwathWidth = item.SwathWidth;
                    // Items that share a SwathGroup value end up in the same PatternGroup.
                    string groupSUID = item.SwathGroup;
                    var newGroup = patterns.FirstOrDefault(o => o.Key == groupSUID);
                    if (newGroup == null)
                    {
                        // A new group takes its name from the first item seen with that key, and
                        // its key doubles as its XREF.
                        newGroup = new PatternGroup(groupSUID, null) { Name = item.Name, XREF = groupSUID };
                        patterns.Add(newGroup);
                    }

                    newGroup.Patterns.Add(newPattern);
                }
            }

            patterns.RemoveAll(o => !o.Patterns.Any());

            return patterns;
        }

        /// <summary>
        /// Gets the multi swath groups.
        /// </summary>
        /// <param name="cnhfield">The cnhfield.</param>
        /// <returns>A list of MultiSwathGroups</returns>
        public static List<MultiSwathGroup> GetMultiSwathGroups(ICNHV2Field cnhfield)
        {
            // Uses the same grouping scheme as GetGuidance, but builds MultiSwathGroups of lines
            // from multi-swath items only.
            var result = new List<MultiSwathGroup>();
            foreach (ICNHV2Guidance item in Helper.AsEnumerable(cnhfield.GuidanceCollection).Where(o => o.SwathType == CNHV2SwathType.CNHV2SwathTypeMultiSwath))
            {
                var pattern = ToMultiSwathLine(item);

                // Lines sharing a SwathGroup value are collected into one group, which is named
                // after the first item in that group.
                if (pattern != null)
                {
                    string groupSUID = item.SwathGroup;
                    var newGroup = result.FirstOrDefault(o => o.Key == groupSUID);
                    if (newGroup == null)
                    {
                        newGroup = new MultiSwathGroup(groupSUID, null) { Name = item.Name, XREF = groupSUID };
                        result.Add(newGroup);
                    }

                    newGroup.Lines.Add(pattern);
                }
            }

            result.RemoveAll(o => !o.Lines.Any());

            return result;
        }

        #region GetGuidance Helpers

        /// <summary>
        /// Builds an AB line from the points at indexer positions 1 and 2; the indexer is used as
        /// it is in ToPivot, where positions 1 to 3 read a three-point collection.
        /// </summary>
        private static Pattern ToABLine(ICNHV2Guidance item)
        {
            return new ABLine(item.SUID)
                {
                    A = new Point { Longitude = item.SpatialPointCollection[1].Longitude, Latitude = item.SpatialPointCollection[1].Latitude },
                    B = new Point { Longitude = item.SpatialPointCollection[2].Longitude, Latitude = item.SpatialPointCollection[2].Latitude }
                };
        }

        /// <summary>
        /// Copies every guidance point in order into the curve, with no filtering or resampling.
        /// </summary>
        private static Pattern ToCurve(ICNHV2Guidance item)
        {
            Curve curve = new Curve(item.SUID);
            foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
            {
                curve.Points.Add(new Point { Latitude = point.Latitude, Longitude = point.Longitude });
            }

            return curve;
        }

        /// <summary>
        /// Returns null unless the item has exactly three points and the fitted circle can be
        /// solved; GetGuidance then skips the item.
        /// </summary>
        private static Pattern ToPivot(ICNHV2Guidance item)
        {
            Pivot pivot = null;
            // Positions 1, 2 and 3 are read below, matching the required count of three.
            if (item.SpatialPointCollection.Count == 3)
            {
                // center is point 1 in IXRAREX world and 0 in Ag world
                var centerNode = new Point { Longitude = item.SpatialPointCollection[1].Longitude, Latitude = item.SpatialPointCollection[1].Latitude };

                Point start = new Point { Longitude = item.SpatialPointCollection[2].Longitude, Latitude = item.SpatialPointCollection[2].Latitude };
                Point end = new Point { Longitude = item.SpatialPointCollection[3].Longitude, Latitude = item.SpatialPointCollection[3].Latitude };

                // solve for circle with 3 points
                LocalTangentPlane ltp = new LocalTangentPlane(centerNode, null);
                // Start and end are projected into east/north offsets on the tangent plane that
                // was built on the first point.
                LtpENU a = ltp.Project(start);
                LtpENU c = ltp.Project(end);
                // Twice the 2D cross product of a and c. It is zero when a, c and the plane origin
                // lie on one line, and then no circle exists.
                double det = 2 * (a.E * c.N - c.E * a.N);
                // When det is zero, pivot stays null instead of a division by zero producing
                // infinite coordinates.
                if (det != 0)
                {
                    // The squared distances of a and c from the plane origin, which are the
                    // right-hand sides of the circle equations.
                    double sum2 = a.E * a.E + a.N * a.N;
                    double sum3 = c.E * c.E + c.N * c.N;
                    // Solves for the centre (h, k) of the circle through the origin, a and c. For
                    // example, a=(10,0) and c=(0,10) give det=200, sum2=sum3=100, and
                    // h=k=(100×10−0)/200=5.
                    double h = ((sum2 * c.N) - (sum3 * a.N)) / det;
                    double k = ((sum3 * a.E) - (sum2 * c.E)) / det;
                    // The centre is placed on the plane (U = 0) before being converted back to
                    // latitude and longitude.
                    LtpENU pivotCenter = new LtpENU { E = h, N = k, U = 0 };
                    Point convertedCenter = ltp.Unproject(pivotCenter);
                    // The radius is measured from the solved centre to the projected start point
                    // a.
                    double convertedRadius = ltp.Distance(pivotCenter, a);
                    pivot = new Pivot(item.SUID) { Center = convertedCenter, Radius = convertedRadius };
                }
            }

            return pivot;
        }

        /// <summary>
        /// Copies every guidance point in order into the spiral.
        /// </summary>
        private static Pattern ToSpiral(ICNHV2Guidance item)
        {
            Spiral spiral = new Spiral(item.SUID);
            foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
            {
                spiral.Points.Add(new Point { Latitude = point.Latitude, Longitude = point.Longitude });
            }

            return spiral;
        }

        /// <summary>
        /// Copies the headland path points in order and also carries over the headland count.
        /// </summary>
        private static Pattern ToHeadland(ICNHV2Guidance item)
        {
            Headland hl = new Headland(item.SUID);
            foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
            {
                hl.Points.Add(new Point { Latitude = point.Latitude, Longitude = point.Longitude });
            }

            // The item's NumberOfHeadlands becomes the headland's NumberOfSwaths.
            hl.NumberOfSwaths = item.NumberOfHeadlands;

            return hl;
        }

        /// <summary>
        /// Builds one multi-swath line, setting name, modification time and swath width here,
        /// because GetMultiSwathGroups does not set them afterwards.
        /// </summary>
        private static MultiSwathLine ToMultiSwathLine(ICNHV2Guidance item)
        {
            MultiSwathLine line = new MultiSwathLine(item.SUID);

            line.Name = item.Name;
            line.UpdatedUTC = item.DateModified;
            line.SwathWidth = item.SwathWidth;
            // A swath number of zero or less is not copied, so the line keeps whatever default
            // MultiSwathLine gives it.
            if (item.SwathNumber > 0)
            {
                line.SwathNumber = item.SwathNumber;
            }

            foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
            {
                line.Points.Add(new Point { Latitude = point.Latitude, Longitude = point.Longitude });
            }

            return line;
        }
        #endregion

        /// <summary>
        /// Gets the product form.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <returns>The product form</returns>
        public static ProductForm GetProductForm(CNHV2ProductForm form)
        {
            // Both Unknown and Liquid map to Liquid, while enum values without a case fall through
            // to ProductForm.Unknown.
            switch (form)
            {
                case CNHV2ProductForm.CNHV2ProductFormUnknown:
                case CNHV2ProductForm.CNHV2ProductFormLiquid:
                    {
                        return ProductForm.Liquid;
                    }

                case CNHV2ProductForm.CNHV2ProductFormGas:
                    {
                        return ProductForm.Gas;
                    }

                case CNHV2ProductForm.CNHV2ProductFormDryLooseSli:
                case CNHV2ProductForm.CNHV2ProductFormDryLooseRg:
                    {
                        return ProductForm.Solid;
                    }

                case CNHV2ProductForm.CNHV2ProductFormSlurry:
                    {
                        return ProductForm.Slurry;
                    }
            }

            // Reached only for CNHV2ProductForm values without a case above.
            return ProductForm.Unknown;
        }

        /// <summary>
        /// Gets the product units.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <returns>The product units</returns>
        public static Units GetProductUnits(CNHV2ProductForm form)
        {
            // Matches GetProductForm's grouping except that Gas shares Liquid's litres. Slurry is
            // measured in gallons, and both dry forms in kilograms.
            switch (form)
            {
                case CNHV2ProductForm.CNHV2ProductFormUnknown:
                case CNHV2ProductForm.CNHV2ProductFormGas:
                case CNHV2ProductForm.CNHV2ProductFormLiquid:
                    {
                        return Units.L;
                    }

                case CNHV2ProductForm.CNHV2ProductFormSlurry:
                    {
                        return Units.GALLONS;
                    }

                case CNHV2ProductForm.CNHV2ProductFormDryLooseSli:
                case CNHV2ProductForm.CNHV2ProductFormDryLooseRg:
                    {
                        return Units.Kg;
                    }
            }

            return Units.UNKNOWN;
        }

        /// <summary>
        /// Gets the product rate units.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <returns>The product rate units</returns>
        public static Units GetProductRateUnits(CNHV2ProductForm form)
        {
            // Rate units follow GetProductUnits form by form: litres become L_HA, gallons become
            // Gal_Acre and kilograms become KG_HA.
            switch (form)
            {
                case CNHV2ProductForm.CNHV2ProductFormUnknown:
                case CNHV2ProductForm.CNHV2ProductFormGas:
                case CNHV2ProductForm.CNHV2ProductFormLiquid:
                    {
                        return Units.L_HA;
                    }

                case CNHV2ProductForm.CNHV2ProductFormSlurry:
                    {
                        return Units.Gal_Acre;
                    }

                case CNHV2ProductForm.CNHV2ProductFormDryLooseSli:
                case CNHV2ProductForm.CNHV2ProductFormDryLooseRg:
                    {
                        return Units.KG_HA;
                    }
            }

            return Units.UNKNOWN;
        }

        /// <summary>
        /// Gets the features.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>A list of Landmarks</returns>
        public static List<Landmark> GetFeatures(ICNHV2Field field)
        {
            // The obstacle interface comes back as a dynamic value and is cast to the obstacle
            // collection type.
            dynamic ai = field.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2DAdditionalInterfaceObstacles);
            ICNHV2ObstacleColl obstacles = (ICNHV2ObstacleColl)ai;
            // With no obstacle interface, an empty list is returned rather than null.
            if (obstacles == null)
            {
                return new List<Landmark>();
            }

            List<Landmark> features = new List<Landmark>();
            // The counter makes each landmark ID unique within the field. A field with SUID F1
            // gives F1:O0, F1:O1 and so on in collection order.
            int count = 0;
            foreach (ICNHV2Obstacle item in Helper.AsEnumerable(obstacles))
            {
                // Geometry is built by GetGeometry, so it can be a Point, Line or Polygon
                // depending on the obstacle's point count and polygon type.
                Landmark lm = new Landmark(field.SUID + ":O" + count) { Name = item.Name, Type = GetObstacleType(item), UpdatedUTC = item.DateCreated, Geometry = GetGeometry(item.SpatialPolygon) };
                features.Add(lm);
                count++;
            }

            return features;
        }

        /// <summary>
        /// Maps the obstacle subtype onto a landmark type. Any subtype not listed, including new
        /// ones, becomes Generic.
        /// </summary>
        private static LandmarkType GetObstacleType(ICNHV2Obstacle item)
        {
            switch (item.ObstacleSubType)
            {
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeObstacleArea:
                    return LandmarkType.Obstacle;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeFlags:
                    return LandmarkType.FieldReferencePoint;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeStatic:
                    return LandmarkType.StaticPoint;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeDynamic:
                    return LandmarkType.DynamicPoint;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeForward:
                    return LandmarkType.ForwardFacingLine;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeBackward:
                    return LandmarkType.BackwardFacingLine;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeDotLine:
                    return LandmarkType.DotLine;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeInvertedArea:
                    return LandmarkType.InverseObstacleArea;
                case CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeBoundary:
                    return LandmarkType.Boundary;
                default:
                    return LandmarkType.Generic;
            }
        }

        /// <summary>
        /// Converts to geometry.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>An IGeometry instance</returns>
        public static IGeometry GetGeometry(ICNHV2SpatialPolygon item)
        {
            // A single-point shape always becomes a Point, whatever its polygon type, and this
            // check comes before the strip test.
            if (item.SpatialPointCollection.Count == 1)
            {
                ICNHV2SpatialPoint first = Helper.AsEnumerable(item.SpatialPointCollection).First();
                return new Point { Longitude = first.Longitude, Latitude = first.Latitude };
            }

            // Strips become an open Line of their points in source order.
            if (item.Type == CNHV2PolygonType.CNHV2PolygonTypeStrip)
            {
                Line line = new Line();
                foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
                {
                    Point newPoint = new Point();
                    newPoint.Longitude = point.Longitude;
                    newPoint.Latitude = point.Latitude;
                    line.Add(newPoint);
                }

                return line;
            }

            // All other shapes become a Polygon with one ring. A collection with zero points
            // reaches this branch and gives a Polygon whose only ring is empty.
            Polygon poly = new Polygon();
            Line edge = new Line();
            foreach (var point in Helper.AsEnumerable(item.SpatialPointCollection))
            {
                var p = new Point { Latitude = point.Latitude, Longitude = point.Longitude };
                edge.Add(p);
            }

            poly.Add(edge);

            return poly;
        }
    }
}
