/*
 * Turns one prescription on a card into a selectable import entry, then into a work order with a
 * rate map when read. The constructor keeps only the farm, field and prescription SUIDs plus
 * display properties. Read resolves those SUIDs against the card it is given and registers the
 * client, farm, field and product in the summary. It then builds a single-channel RxMap, filling
 * polygons from either polygon or raster data, and the card is held only while Read runs.
 */
using CyleTo2;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public class IXRAREXRxFile : IXRAREXFile
    {
        /// <summary>
        /// Set at the start of Read and cleared at its end, so the entry keeps no card reference
        /// between reads.
        /// </summary>
        private IXRAREXCard _card;
        /// <summary>
        /// The SUIDs are kept instead of the objects so that Read can look up current objects on
        /// whatever card it receives.
        /// </summary>
        private string _growerSUID;
        private string _farmSUID;
        private string _fieldSUID;
        private string _rxSUID;

        public IXRAREXRxFile(IXRAREXCard card, ICNHV2Farm farm, ICNHV2Field field, ICNHV2Prescription rx)
        {
            // This grower lookup only feeds the "Grower" display property; _growerSUID comes from
            // the farm itself.
            var ixrarexGrower = card.GetIXRAREXGrower(farm);
            _growerSUID = farm.GrowerSUID;
            _farmSUID = farm.SUID;
            _fieldSUID = field.SUID;
            _rxSUID = rx.SUID;

            Key = rx.SUID;
            Name = field.Name;
            IsSelected = true;
            // Crop, Status and StartTime start as empty strings.
            Properties.Add("Type", "Planned");
            Properties.Add("Grower", ixrarexGrower.Name);
            Properties.Add("Farm", farm.Name);
            Properties.Add("Field", field.Name);
            Properties.Add("Crop", "");
            Properties.Add("Status", "");
            Properties.Add("StartTime", "");
        }

        /// <summary>
        /// A blank SUID is rejected because the SUID becomes Key and is the lookup key for the
        /// prescription in Read.
        /// </summary>
        public static bool IsInteresting(ICNHV2Prescription rx)
        {
            return !string.IsNullOrWhiteSpace(rx.SUID);
        }

        public override void Read(Summary summary, ICard card)
        {
            // The cast throws InvalidCastException if the card is not an IXRAREXCard.
            _card = (IXRAREXCard)card;
            var ixrarexFarm = _card.GetFarm(_farmSUID);
            var ixrarexGrower = _card.GetIXRAREXGrower(ixrarexFarm);
            var ixrarexField = ixrarexFarm.GetField(_fieldSUID);
            var ixrarexRx = ixrarexField.GetRx(_rxSUID);
            var ixrarexProduct = _card.GetProduct(ixrarexRx.ProductSUID);

            var client = summary.GetOrAddClient(ixrarexGrower);
            var farm = summary.GetOrAddFarm(ixrarexFarm, client);
            // If no product is found or added, a default product is made from the prescription's
            // product form and default rate.
            var product = summary.GetOrAddProduct(ixrarexProduct, null, _card) ??
                          summary.GetOrAddDefaultProduct(ixrarexRx.ProductForm, ixrarexRx.DefaultApplicationRate);

            var map = new RxMap
                       {
                           Name = ixrarexRx.Name,
                           Field = summary.GetOrAddField(ixrarexField, farm)
                       };
            var channel = new RxChannel
                              {
                                  Name = product?.Name ?? "UnKnown Product",
                                  Product = product,
                                  DefaultRate = ixrarexRx.DefaultApplicationRate,
                                  Units = IXRAREXInfo.GetProductRateUnits(ixrarexRx.ProductForm),
                              };

            map.Channels.Add(channel);
            // Each polygon added here carries exactly one value, which lines up with the single
            // channel at index 0.
            ImportRx(ixrarexRx, map);

            var workOrder = new WorkOrder
                                {
                                    Field = map.Field,
                                    Name = ixrarexRx.Name,
                                    StartUtc = ixrarexRx.DateCreated,
                                    RxMap = map,
                                };
            summary.WorkOrders.Add(workOrder);

            _card = null; // Release card
        }

        private void ImportRx(ICNHV2Prescription ixrarexRx, RxMap rxMap)
        {
            // Prescription types other than Polygon and Raster leave the map with no polygons.
            if (ixrarexRx == null) return;
            if (ixrarexRx.PrescriptionType == CNHV2PrescriptionType.Polygon)
            {
                ImportPolygonRx(ixrarexRx, rxMap);
            }
            else if (ixrarexRx.PrescriptionType == CNHV2PrescriptionType.Raster)
            {
                ImportRasterRx(ixrarexRx, rxMap);
            }
        }

        private void ImportPolygonRx(ICNHV2Prescription ixrarexRx, RxMap rxMap)
        {
            // Polygons are paired with attribute entries by position, so polygon i takes entry i.
            var index = 0;
            foreach (ICNHV2SpatialPolygon ixrarexPolygon in ixrarexRx.SpatialPolygonCollection)
            {
                var attribute = ixrarexRx.AttributeCollection.Entry(index);
                // Missing, invalid, NaN or infinite attributes become 0.0; for example, a valid
                // entry whose Value is NaN yields 0.0.
                double value = attribute != null && attribute.IsValid
                                ? (!double.IsNaN(attribute.Value) && !double.IsInfinity(attribute.Value) ? attribute.Value : 0.0)
                                : 0.0;
                var rxPolygon = new RxPolygon {Geometry = (Polygon) IXRAREXInfo.GetGeometry(ixrarexPolygon)};
                rxPolygon.Values.Add(value);
                rxMap.Polygons.Add(rxPolygon);
                index++;
            }
        }

        private void ImportRasterRx(ICNHV2Prescription ixrarexRx, RxMap rxMap)
        {
            var grid = ixrarexRx.SpatialGrid;
            // One polygon is made per cell, row by row, so a 2-row, 3-column grid yields 6
            // polygons.
            for (var row = 0; row < grid.NumRows; row++)
            {
                for (var col = 0; col < grid.NumColumns; col++)
                {
                    // The attribute slot comes from the grid's own cell-index mapping.
                    var index = grid.IndexForCell(row, col);
                    var attribute = ixrarexRx.AttributeCollection.Entry(index);
                    double value = attribute != null && attribute.IsValid
                                    ? (!double.IsNaN(attribute.Value) && !double.IsInfinity(attribute.Value) ? attribute.Value : 0.0)
                                    : 0.0;
                    var rxPolygon = CreateRasterPolygon(row, col, grid);
                    rxPolygon.Values.Add(value);
                    rxMap.Polygons.Add(rxPolygon);
                }
            }
        }

        private RxPolygon CreateRasterPolygon(int row, int col, ICNHV2SpatialGrid grid)
        {
            //Create geometry.
            var rect = PolygonUtilities.GetCellRect(row, col, 
                grid.CellHeight, grid.CellWidth, grid.Longitude, grid.Latitude);
            var rxPolygon = new RxPolygon {Geometry = new Polygon()};
            // The rectangle's point cycle becomes the polygon's only line.
            rxPolygon.Geometry.Add(new Line(rect.ToPointCycle()));

            return rxPolygon;
        }
    }
}
