/*
 * Builds planned work orders from an ISO task's prescription data for the summary. Read goes
 * through ReadWorkOrder: when the task has a grid, a type 1 grid (each cell holds a treatment zone
 * code) or a type 2 grid (each cell holds one raw value per channel) becomes a single work order's
 * Rx map; without a grid, one work order with a polygon map is made for each distinct product
 * named by a treatment zone's first variable. Each channel comes from a process data variable and
 * yields a unit conversion factor that scales every raw rate and the default rate. Field,
 * operators, vehicles and implements are looked up by key in the summary's collections, so
 * anything not already there is left null or dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// Provides for reading an "abstract" map plan from a TaskData file.
    /// </summary>
    class TaskDataPlanFile : TaskDataBaseFile
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="isoTask"></param>
        public TaskDataPlanFile(IsoTask isoTask)
            : base(isoTask)
        {
        }

        /// <summary>
        /// Gets the file type value.
        /// </summary>
        /// <returns></returns>
        protected override string GetFileType()
        {
            return "Planned";
        }

        /// <summary>
        /// Reads the plan data.
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        public override bool Read(Summary summary)
        {
            // The result is always true, because ReadWorkOrder has no failing path; a plan that
            // cannot be read shows up as a work order with a null RxMap instead.
            return ReadWorkOrder(summary);
        }

        /// <summary>
        /// Reads the task's workorder data from the TaskData file.
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        private bool ReadWorkOrder(Summary summary)
        {
            var grid = this.IsoTask.Grid;
            if (grid != null)
            {
                RxMap gridMap = null;
                // Grid types other than Type1 and Type2 leave gridMap null, but a work order is
                // still created and added below.
                if (grid.Type == IsoGridType.Type1)
                {
                    gridMap = this.ReadGridType1(summary);
                }
                else if (grid.Type == IsoGridType.Type2)
                {
                    gridMap = this.ReadGridType2(summary);
                }

                var workOrder = CreateWorkOrder(summary);
                workOrder.RxMap = gridMap;
                if (gridMap != null)
                {
                    // The map shares the work order's field, which may be null when the task has
                    // no field or the field is not in the summary.
                    gridMap.Field = workOrder.Field;
                }

                summary.WorkOrders.Add(workOrder);
            }
            else
            {
                // Create a work order for each product
                var productIds = from tzn in this.IsoTask.TreatmentZones select (tzn.Variables.FirstOrDefault()?.ProductId);
                // Zones without variables give a null id and are skipped, and Distinct keeps
                // first-seen order. For example, zones whose first variables name products A, B, A
                // give two work orders, for A then B.
                foreach (var isoProductId in productIds.Where(id => id != null).Distinct())
                {
                    // Create a work order with an FM Rx map
                    var workOrder = CreateWorkOrder(summary);
                    workOrder.RxMap = this.ReadPolygons(summary, isoProductId);
                    if (workOrder.RxMap != null)
                    {
                        workOrder.RxMap.Field = workOrder.Field;
                    }

                    // Falls back to the raw product id when the repository has no such product, so
                    // a task named "Plan" gives names such as "Plan - Urea" or "Plan - PDT1".
                    string productName = TaskDataHelper.IsoRepository.Products.FirstOrDefault(o => o.Id == isoProductId)?.Name ?? isoProductId;
                    workOrder.Name = (workOrder.Name + " - " + productName);
                    summary.WorkOrders.Add(workOrder);
                }
            }

            return true;
        }

        /// <summary>
        /// Creates a new work order object and set the basic properties.
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        private WorkOrder CreateWorkOrder(Summary summary)
        {
            var workOrder = new WorkOrder();
            // Matches the summary field whose key equals the ISO field id; with no ISO field or no
            // match, the work order has no field.
            workOrder.Field = (this.IsoField != null) ? summary.Fields.FirstOrDefault(f => f.Key == this.IsoField.Id) : null;

            workOrder.Name = this.Name;
            // Takes the start of the first time entry only; with no time entries StartUtc gets the
            // default DateTime value.
            workOrder.StartUtc = this.IsoTask.Times.Select(t => t.StartUTC).FirstOrDefault();
            workOrder.ResponsibleOperator = summary.Operators.FirstOrDefault(o => o.Key == this.IsoTask.ResponsibleWorkerId);

            // Only allocations with a non-null stamp of type Planned add operators, and workers
            // not found in the summary are skipped.
            foreach (var workerAllocation in this.IsoTask.WorkerAllocations.Where(o => o.Allocation != null && o.Allocation.Type == IsoAllocationStampType.Planned))
            {
                var workerFM = summary.Operators.FirstOrDefault(o => o.Key == workerAllocation.WorkerId);
                if (workerFM != null) workOrder.Operators.Add(workerFM);
            }

            // Each device allocation is matched to a summary vehicle by device id; unmatched
            // allocations are dropped.
            var vehicles = from da in this.IsoTask.DeviceAllocations
                           select summary.Vehicles.FirstOrDefault(v => v.Key == da.DeviceId) into v
                           where (v != null)
                           select v;
            workOrder.Vehicles.AddRange(vehicles);

            // A device whose key also appears among all of the summary's vehicles, not just this
            // task's, is kept out of the implements, so it is listed only once, as a vehicle.
            var implements = from da in this.IsoTask.DeviceAllocations
                             select summary.Implements.FirstOrDefault(i => i.Key == da.DeviceId) into implement
                             where (implement != null) && !summary.Vehicles.Any(v => v.Key == implement.Key)
                             select implement;
            workOrder.Implements.AddRange(implements);

            return workOrder;
        }

        /// <summary>
        /// Reads the "grid type 1" plan data.
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        private RxMap ReadGridType1(Summary summary)
        {
            IsoGrid isoGrid = this.IsoTask.Grid;
            IEnumerable<IsoTreatmentZone> isoTreatmentZones = this.IsoTask.TreatmentZones;

            // Channels and their conversions are built from the first treatment zone's variables
            // only, and with no zones at all there is no map.
            IsoTreatmentZone isoTreatmentZone = isoTreatmentZones.FirstOrDefault();
            if (isoTreatmentZone == null) return null;

            IsoTreatmentZone isoDefaultTreatmentZone = null;
            if (this.IsoTask.DefaultTreatmentZoneCode != null)
            {
                // The default zone code is cast to int to compare with each zone's code; if no
                // zone matches, channels get no default rate.
                isoDefaultTreatmentZone = isoTreatmentZones.FirstOrDefault(o => o.Code == (int)this.IsoTask.DefaultTreatmentZoneCode.Value);
            }

            var rxMap = new RxMap
            {
                Name = this.Name,
            };

            Dictionary<int, double> channelConversions;
            this.CreateRxChannels(rxMap, isoTreatmentZone, isoDefaultTreatmentZone, summary, out channelConversions);

            // Create the polygons
            for (int row = 0; row < (int)isoGrid.Rows; row++)
            {
                for (int col = 0; col < (int)isoGrid.Columns; col++)
                {
                    var rxPolygon = this.CreateRxPolygon(row, col, isoGrid);

                    // Zone ids are stored row by row. With 4 columns, row 2 column 1 reads index
                    // 9; an index past the end gives code 0.
                    int ndx = (row * (int)isoGrid.Columns) + col;
                    byte code = isoGrid.GridZoneIds.ElementAtOrDefault(ndx);
                    var isoPlannedTreatmentZone = isoTreatmentZones.FirstOrDefault(o => o.Code == code);
                    // A cell whose code matches no zone still becomes a polygon, but one with no
                    // values.
                    if (isoPlannedTreatmentZone != null)
                    {
                        for (int chanNdx = 0; chanNdx < isoPlannedTreatmentZone.Variables.Count(); chanNdx++)
                        {
                            var isoPlannedVariable = isoPlannedTreatmentZone.Variables.ElementAtOrDefault(chanNdx);
                            if (isoPlannedVariable != null)
                            {
                                // Conversions are looked up by variable position, so a zone's
                                // variables must line up with the first zone's channels.
                                rxPolygon.Values.Add(isoPlannedVariable.Value * channelConversions[chanNdx]);
                            }
                            else
                            {
                                rxPolygon.Values.Add(0);
                            }
                        }
                    }

                    rxMap.Polygons.Add(rxPolygon);
                }
            }

            return rxMap;
        }

        /// <summary>
        /// Reads the "grid type 2" plan data.
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        private RxMap ReadGridType2(Summary summary)
        {
            var grid = this.IsoTask.Grid;
            var treatmentZones = this.IsoTask.TreatmentZones;

            // Type 2 grids need the grid's own zone code to know which variables the interleaved
            // values belong to.
            if (grid.TreatmentZoneCode == null) return null;

            var treatmentZone = treatmentZones.FirstOrDefault(o => o.Code == grid.TreatmentZoneCode.Value);
            if (treatmentZone == null) return null;

            if (!treatmentZone.Variables.Any()) return null;

            IsoTreatmentZone defaultTreatmentZone = null;
            if (this.IsoTask.DefaultTreatmentZoneCode != null)
            {
                defaultTreatmentZone = treatmentZones.FirstOrDefault(o => o.Code == this.IsoTask.DefaultTreatmentZoneCode.Value);
            }

            var rxMap = new RxMap
            {
                Name = this.Name,
            };

            Dictionary<int, double> channelConversions;
            this.CreateRxChannels(rxMap, treatmentZone, defaultTreatmentZone, summary, out channelConversions);

            // The channel count sets the stride between cells in GridValues and equals the zone's
            // variable count.
            int channelCount = rxMap.Channels.Count;

            for (int row = 0; row < (int)grid.Rows; row++)
            {
                for (int col = 0; col < (int)grid.Columns; col++)
                {
                    var rxPolygon = this.CreateRxPolygon(row, col, grid);

                    for (int chanNdx = 0; chanNdx < channelCount; chanNdx++)
                    {
                        // Values are interleaved per cell. With 3 columns and 2 channels, row 1
                        // column 2 channel 1 reads index 1*3*2 + 2*2 + 1 = 11.
                        int gridIndex = (row * (int)grid.Columns * channelCount) + (col * channelCount) + chanNdx;
                        // An index past the end of GridValues yields 0 rather than failing, so
                        // short data gives zero rates.
                        double rawRate = grid.GridValues.ElementAtOrDefault(gridIndex);
                        double value = (rawRate * channelConversions[chanNdx]);
                        rxPolygon.Values.Add(value);
                    }

                    rxMap.Polygons.Add(rxPolygon);
                }
            }

            return rxMap;
        }

        /// <summary>
        /// Reads the "polygon plan" data.
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="isoProductId"></param>
        /// <returns></returns>
        private RxMap ReadPolygons(Summary summary, string isoProductId)
        {
            // All treatment zones containing polygons
            var treatmentZones = from tzn in this.IsoTask.TreatmentZones
                                 where (tzn.Code != this.IsoTask.DefaultTreatmentZoneCode) &&
                                     (tzn.Code != this.IsoTask.PositionLostTreatmentZoneCode) &&
                                     (tzn.Code != this.IsoTask.OutOfFieldTreatmentZoneCode) && (tzn.Variables.FirstOrDefault()?.ProductId == isoProductId)
                                 select tzn;

            // The first matching zone's first variable defines the single channel shared by every
            // polygon of this product.
            IsoTreatmentZone isoTreatmentZone = treatmentZones.FirstOrDefault();
            if (isoTreatmentZone == null) return null;

            IsoTreatmentZone isoDefaultTreatmentZone = null;
            if (this.IsoTask.DefaultTreatmentZoneCode != null)
            {
                isoDefaultTreatmentZone = this.IsoTask.TreatmentZones.FirstOrDefault(o => o.Code == this.IsoTask.DefaultTreatmentZoneCode.Value);
            }

            var rxMap = new RxMap
            {
                Name = this.Name,
            };

            // This starting value is overwritten by CreateRxChannel's out parameter before it is
            // used.
            double channelConversion = 1.0;
            var isoVariable = isoTreatmentZone.Variables.FirstOrDefault();
            var rxChannel = CreateRxChannel(summary, isoDefaultTreatmentZone, isoVariable, out channelConversion);
            rxMap.Channels.Add(rxChannel);

            foreach (var tzn in treatmentZones)
            {
                // Each zone contributes one rate, taken from its first variable, to all of its
                // polygons; a zone without variables gives 0.
                double rate = tzn.Variables.FirstOrDefault()?.Value ?? 0;
                foreach (var isoPolygon in tzn.Polygons)
                {
                    var rxPolygon = CreateRxPolygon(isoPolygon);
                    // Every polygon in a polygon map carries exactly one value, matching the
                    // single channel added above.
                    rxPolygon.Values.Add(rate*channelConversion);
                    rxMap.Polygons.Add(rxPolygon);
                }
            }

            return rxMap;
        }

        /// <summary>
        /// Creates a channel for each variable of the treatment zone.
        /// </summary>
        /// <param name="rxMap"></param>
        /// <param name="treatmentZone"></param>
        /// <param name="defaultTreatmentZone"></param>
        /// <param name="summary"></param>
        /// <param name="channelConversions"></param>
        private void CreateRxChannels(RxMap rxMap, IsoTreatmentZone treatmentZone, IsoTreatmentZone defaultTreatmentZone, Summary summary, out Dictionary<int, double> channelConversions)
        {
            // Keys are the variable positions 0 to n-1, in the same order the channels are
            // appended to rxMap.Channels.
            channelConversions = new Dictionary<int, double>();

            for (int i = 0; i < treatmentZone.Variables.Count(); i++)
            {
                var isoVariable = treatmentZone.Variables.ElementAt(i);

                double conversion = 1.0;
                var channel = this.CreateRxChannel(summary, defaultTreatmentZone, isoVariable, out conversion);
                channelConversions[i] = conversion;
                rxMap.Channels.Add(channel);
            }
        }

        /// <summary>
        /// Creates a channel for an Iso process data variable.
        /// </summary>
        /// <param name="fmSummary"></param>
        /// <param name="isoDefaultTreatmentZone"></param>
        /// <param name="isoVariable"></param>
        /// <param name="conversion"></param>
        /// <returns></returns>
        private RxChannel CreateRxChannel(Summary fmSummary, IsoTreatmentZone isoDefaultTreatmentZone, IsoProcessDataVariable isoVariable, out double conversion)
        {
            var rxChannel = new RxChannel();
            rxChannel.Units = rxChannel.GetUnits(isoVariable.DDI);
            // Units are chosen from the variable's DDI first, and the conversion factor is then
            // derived from those units.
            conversion = rxChannel.DDIValueToUnitConversion();

            // Transform an Iso DDI into an FM product reference
            var isoProduct = TaskDataHelper.IsoRepository.Products.FirstOrDefault(o => o.Id == isoVariable.ProductId);
            if (isoProduct != null)
            {
                var productUnits = GetProductUnits(isoVariable.DDI);
                // The DDI-based reference units are passed so the product can be found or added in
                // the summary with matching units.
                rxChannel.Product = TaskDataHelper.IsoRepository.GetOrAddProduct(fmSummary, isoProduct, null, null, productUnits);
                rxChannel.Name = rxChannel.Product?.Name;

                // FM is interested in seed only :(
                if ((rxChannel.Product is Seed) && (rxChannel.Units == Units.KILOSEEDS_HA))
                {
                    // Seed products prescribed in kiloseeds per hectare are reported as seeds per
                    // hectare.
                    rxChannel.Units = Units.Seed_ha;
                }
            }

            // The default rate comes from the default zone's variable for the same product; if
            // none is found, DefaultRate is not set.
            var isoDefaultPv = isoDefaultTreatmentZone?.Variables?.FirstOrDefault(pdv => pdv.ProductId == isoVariable.ProductId);
            if (isoDefaultPv != null)
            {
                // The default rate is scaled by the same conversion as the cell and polygon rates,
                // so all values share the channel's units.
                rxChannel.DefaultRate = isoDefaultPv.Value * conversion;
            }

            return rxChannel;
        }

        /// <summary>
        /// Creates an FM polygon from a planning grid cell.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="grid"></param>
        /// <returns></returns>
        private RxPolygon CreateRxPolygon(int row, int col, IsoGrid grid)
        {
            // The cell's rectangle is computed from its row and column, the grid's cell sizes and
            // the grid's south-west corner.
            var rect = PolygonUtilities.GetCellRect(row, col, grid.CellSizeNorth, grid.CellSizeEast,
                                                    grid.MinimumLongitude, grid.MinimumLatitude);

            var rxPolygon = new RxPolygon
            {
                Geometry = new Spatial.Polygon()
            };

            ((List<Line>)rxPolygon.Geometry).Add(new Line(rect.ToPointCycle()));
            return rxPolygon;
        }

        /// <summary>
        /// Creates an FM polygon from an Iso plan polygon.
        /// </summary>
        /// <param name="isoPolygon"></param>
        /// <returns></returns>
        private RxPolygon CreateRxPolygon(IsoPolygon isoPolygon)
        {
            bool endsDoNotMatch = false;
            // The as cast gives a null geometry when ToPolygon returns something other than a
            // Spatial.Polygon.
            var rxPolygon = new RxPolygon()
            {
                Geometry = isoPolygon.ToPolygon(out endsDoNotMatch) as Spatial.Polygon
            };

            return rxPolygon;
        }

        /// <summary>
        /// Gets the reference units based on DDI.
        /// </summary>
        /// <param name="ddi"></param>
        /// <returns></returns>
        private Units GetProductUnits(UInt16 ddi)
        {
            // Any DDI other than 1, 6 or 11 maps to UNKNOWN.
            switch (ddi)
            {
                // These units become the product's reference units in GetOrAddProduct.
                case 1:
                    return Units.L;

                case 6:
                    return Units.Kg;

                case 11:
                    return Units.Seed;

                default:
                    return Units.UNKNOWN;
            }
        }
    }
}
