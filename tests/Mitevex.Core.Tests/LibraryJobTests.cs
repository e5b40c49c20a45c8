/*
 * Exercises library code that needs no page: KML boundary and power-zone parsing, tile-server
 * URLs, and a legend download from a local image server. It also covers unit and product-rate
 * conversion, database lookups and views for units and grain bins, translator-backed filters and
 * converters, and a countdown timer. Tests that read settings or rows first create a TestDatabase
 * holding just the tables they use. BracketTranslator is registered with DependencyService so
 * translated text shows the key it came from.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Mitevex.Core.CRM;
using Mitevex.Core.DataModel;
using Mitevex.Core.DatabaseViews;
using Mitevex.Core.KML;
using Mitevex.Core.TileServer;
using Mitevex.Core.Util;
using Talbebex.PclTimer;
using Xamarin.Forms;

namespace Mitevex.Core.Tests
{
    /// <summary>
    /// Translates a key to "[key]" so tests can see which key was used.
    /// </summary>
    public class BracketTranslator : ITranslateService
    {
        public string Translate(string baseString) { return "[" + baseString + "]"; }
    }

    public class LibraryJobTests
    {
        // Elements on their own lines, as KML files are written.
        const string Boundary = "<kml>\n<Style>\n<LineStyle>\n<color>ff0000ff</color>\n</LineStyle>\n<PolyStyle>\n<color>8000ff00</color>\n</PolyStyle>\n</Style>\n"
            + "<Placemark>\n<Polygon>\n<outerBoundaryIs>\n<LinearRing>\n<coordinates>-100,50,0 -98,50,0 -98,52,0 -100,52,0 -100,50,0</coordinates>\n</LinearRing>\n</outerBoundaryIs>\n"
            + "<innerBoundaryIs>\n<LinearRing>\n<coordinates>-99.5,50.5,0 -99,50.5,0 -99,51,0 -99.5,50.5,0</coordinates>\n</LinearRing>\n</innerBoundaryIs>\n</Polygon>\n</Placemark>\n</kml>";

        [Fact]
        public void KmlBoundaryWithAltitudeIsReadAndCentred()
        {
            var kml = KmlReader.ReadBoundary(Boundary);

            var polygon = Assert.Single(kml.polygons);
            Assert.Equal("#ffff0000", polygon.LineColor);
            Assert.Equal("#8000ff00", polygon.FillColor);
            Assert.Equal(5, polygon.OuterBoundary.Coordinates.Count);
            Assert.Equal(50, polygon.OuterBoundary.Coordinates[0].Latitude);
            Assert.Equal(-100, polygon.OuterBoundary.Coordinates[0].Longitude);
            Assert.Equal(4, Assert.Single(polygon.InnerBoundary).Coordinates.Count);
            // The centre is the middle of the bounding box (latitude 50–52, longitude −100 to
            // −98), returned latitude first.
            Assert.Equal(new[] { 51.0, -99.0 }, KmlReader.GetCenter(kml));

            var boundaries = FieldBoundaryUtils.GetKMLBoundaryData(kml);
            Assert.Single(Assert.Single(boundaries).InnerPolygonList);
        }

        [Fact]
        public void KmlCoordinatesSetOffByLineBreaksAndIndentationAreAllRead()
        {
            // Puts line breaks, a tab and indentation between and around the coordinate tuples.
            // The reader must still split them into five, with the third at longitude −98,
            // latitude 52.
            var kml = KmlReader.ReadBoundary(Boundary.Replace("<coordinates>", "<coordinates>\n    ").Replace(" -98,52,0", "\n\t-98,52,0 ").Replace("</coordinates>", "\n  </coordinates>"));

            var polygon = Assert.Single(kml.polygons);
            Assert.Equal(5, polygon.OuterBoundary.Coordinates.Count);
            Assert.Equal(52, polygon.OuterBoundary.Coordinates[2].Latitude);
            Assert.Equal(-98, polygon.OuterBoundary.Coordinates[2].Longitude);
            Assert.Equal(4, Assert.Single(polygon.InnerBoundary).Coordinates.Count);
        }

        [Fact]
        public void EveryPolygonOfAKmlBoundaryTakesTheStyleColours()
        {
            int start = Boundary.IndexOf("<Placemark>"), end = Boundary.IndexOf("</kml>");
            // Copies the placemark in front of </kml>, so the file holds two polygons but only one
            // Style.
            var kml = KmlReader.ReadBoundary(Boundary.Insert(end, Boundary.Substring(start, end - start)));

            Assert.Equal(2, kml.polygons.Count);
            Assert.All(kml.polygons, p => Assert.Equal(("#ffff0000", "#8000ff00"), (p.LineColor, p.FillColor)));
        }

        [Fact]
        public void PowerZonesTakeTheirStyleColourInOrder()
        {
            string zone(string lon) => "<Placemark>\n<Polygon>\n<outerBoundaryIs>\n<LinearRing>\n<coordinates>" + lon + ",50 " + lon + ",51 -99,51 " + lon + ",50</coordinates>\n</LinearRing>\n</outerBoundaryIs>\n</Polygon>\n</Placemark>\n";
            var group = KmlReader.ReadPowerZone("<kml>\n<Style>\n<PolyStyle>\n<color>ff0000ff</color>\n</PolyStyle>\n</Style>\n<Style>\n<PolyStyle>\n<color>ffff0000</color>\n</PolyStyle>\n</Style>\n"
                + zone("-100") + zone("-98") + "</kml>");

            // Each placemark takes the style in the same position. The first gets ff0000ff turned
            // round to #ffff0000, and the second gets ffff0000 as #ff0000ff.
            Assert.Equal(2, group.Objects.Count);
            Assert.Equal("#ffff0000", group.Objects[0].polygons[0].FillColor);
            Assert.Equal("#ff0000ff", group.Objects[1].polygons[0].FillColor);
        }

        static void SetTileServer(string url)
        {
            // The single settings row carries the base URL that tile-server configs read.
            new TestDatabase(typeof(SysAppSettings), typeof(FieldImageryOrder));
            new SysAppSettings { Id = 1, CFTileUrl = url }.Insert();
        }

        [Fact]
        public void TileThumbnailAndLegendUrlsUseTheConfiguredServer()
        {
            SetTileServer("http://127.0.0.1:9");
            var config = new CFTileServerConfig(null, "t", "field", CFTileServerConfig.TileInputType.GoogleTileImage)
            {
                Attributes = new Dictionary<string, string> { { "id", "5" }, { "f", "9" } }
            };

            // Attributes follow a= as key:value pairs separated by commas.
            Assert.Equal("http://127.0.0.1:9/field/google.png?x=3&y=4&z=5&a=id:5,f:9", config.GetTileServerURL(3, 4, 5));
            Assert.Equal("http://127.0.0.1:9/field/thumbnail.png?s=120&a=id:5,f:9", config.ThumbNailImageUrl(120));
            // The second flag lands in v and the third in m, so (300, false, true) gives
            // m=true&v=false.
            Assert.Equal("http://127.0.0.1:9/field/legend.png?wh=300&m=true&v=false&a=id:5,f:9", config.LegendUrlForImagery(300, false, true));
        }

        [Fact]
        public async Task ImageDownloaderFetchesLegendFromImageServer()
        {
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            // The image server serves files from this folder, so the request path /ndvi/legend.png
            // maps to ndvi/legend.png on disk.
            var images = Directory.CreateTempSubdirectory("tiles").FullName;
            Directory.CreateDirectory(Path.Combine(images, "ndvi"));
            File.WriteAllBytes(Path.Combine(images, "ndvi", "legend.png"), png);
            using (var server = new TileImageServer.ImageServer(images))
            {
                SetTileServer(server.BaseUrl);
                new FieldImageryOrder { fio_order_item_id = 7, fio_order_id = 70, fio_fld_id = 3, fio_crop_season_id = 2 }.Insert();
                // Item 7 is looked up in the imagery orders, and that row supplies the a= values:
                // id from order 70, it from the item, f from the field and cs from the crop
                // season.
                var url = new CFImageryTileServerConfig(null, "t", 7, CropImageryType.NDVI, ImageryType.Clustered).LegendUrlForImagery(90, true, false);

                var stream = await new TAMImageDownloader().ImagePath(url, "Bearer:abc");

                var copy = new MemoryStream();
                stream.CopyTo(copy);
                Assert.Equal(png, copy.ToArray());
                // The server records the Authorization header and the path of the last request, so
                // the token can be checked as sent unchanged.
                Assert.Equal("Bearer:abc", server.LastAuthorization);
                Assert.Equal("/ndvi/legend.png?wh=90&m=false&v=true&a=id:70,it:7,t:per,f:3,cs:2", server.LastPathAndQuery);
                // An empty URL yields null rather than a request.
                Assert.Null(await new TAMImageDownloader().ImagePath("", "Bearer:abc"));
            }
        }

        [Fact]
        public void UnitsConvertWithinAndAcrossDomains()
        {
            Assert.Equal(1000m, Unit.Convert("MT", "kg", 1m));
            // The extra argument acts as pounds per gallon: 100 gal × 10 = 1000 lb = 0.45359237 t.
            Assert.Equal(0.45359237m, Math.Round(Unit.Convert("gal", "MT", 100m, 10m), 8));
            Assert.Equal(100m, Math.Round(Unit.Convert("MT", "gal", 0.45359237m, 10m), 6));
            // Volume and weight need that density; without it the result is 0, not an error.
            Assert.Equal(0m, Unit.Convert("MT", "gal", 1m));
            // Here the last argument gives bushels per tonne: 367 / 36.7 = 10.
            Assert.Equal(10m, Math.Round(Unit.Convert("bu", "MT", 367m, null, 36.7m), 6));
            Assert.Equal(0m, Unit.Convert("bu", "MT", 10m));
            // Weight to area has no conversion at all and also gives 0.
            Assert.Equal(0m, Unit.Convert("lb", "ha", 10m));
            Assert.False(Unit.CanConvert("lb", "gal"));
            Assert.True(Unit.CanConvert("MT", "gal", 10m));
        }

        [Fact]
        public void SmallVolumeUnitsConvertToWeightThroughTheirGallons()
        {
            // 400 quarts are 100 gallons, and so are 12800 fluid ounces at 128 per gallon. Both
            // therefore weigh 1000 lb: 0.45359237 t, or 0.5 of a 2000-lb T.
            Assert.Equal(0.45359237m, Math.Round(Unit.Convert("qt", "MT", 400m, 10m), 8));
            Assert.Equal(0.5m, Math.Round(Unit.Convert("fl oz", "T", 12800m, 10m), 8));
        }

        [Fact]
        public void ProductRatesConvertAreaAndAmountAndTurnAround()
        {
            // 100 lb per acre is 45.359237 kg over 0.40468564 ha, about 112.085 kg/ha.
            Assert.Equal(112.085m, Math.Round(ProductRate.ConvertRate("lb/ac", "kg/ha", 100m).Rate, 3));
            // Area-per-unit rates invert: 2 acres per bag is 0.5 bag per acre.
            Assert.Equal(0.5m, ProductRate.ConvertRate("ac/bag", "bag/ac", 2m).Rate);
            // 12.355269 acres is 5 hectares, so one bag per 5 ha is 0.2 bag/ha.
            Assert.Equal(0.2m, Math.Round(ProductRate.ConvertRate("ac/bag", "bag/ha", 12.355269m).Rate, 6));
            Assert.True(ProductRate.IsAreaPerUnit("ac/bag"));
            Assert.Equal("bag", ProductRate.UnitOfMeasureFromRateUnit("ac/bag"));
            Assert.Equal("ac", ProductRate.AreaUnitFromRateUnit("lb/ac"));
            Assert.False(ProductRate.CanConvert("lb/ac", "gal/ac"));

            var total = ProductRate.TotalFromRateAndArea(100m, "lb/ac", 2m, "ha", null);
            Assert.Equal("lb", total.UnitOfMeasure);
            // 2 ha is about 4.942 acres; at 100 lb/ac that gives 494.21 lb.
            Assert.Equal(494.21m, Math.Round(total.Amount, 2));
            Assert.Equal(5m, ProductRate.TotalFromRateAndArea(2m, "ac/bag", 10m, "ac", null).Amount);
            // 100 lb/ac at a cost of 1 per lb is 100 per acre, about 247.11 per hectare.
            Assert.Equal(247.11m, Math.Round(ProductRate.AreaCostFromRateAndCost(100m, "lb/ac", 1m, "lb", "ha", null, null).Value, 2));
            // Priced per gallon, a pound rate cannot be converted, so the cost comes back null.
            Assert.Null(ProductRate.AreaCostFromRateAndCost(100m, "lb/ac", 1m, "gal", "ha", null, null));
            Assert.Null(ProductRate.ConvertRateUnitToAreaUnit(5m, "lb/ac", "lb"));
        }

        [Fact]
        public void ApplicationUnitByAbbreviationIsTheCompanysLiveOne()
        {
            new TestDatabase(typeof(ApplicationUnitsOfMeasure));
            new ApplicationUnitsOfMeasure { sys_row_id = Guid.NewGuid(), aum_id = 1, aum_abbreviation = "gal", aum_cmp_id = 3 }.Insert();
            new ApplicationUnitsOfMeasure { sys_row_id = Guid.NewGuid(), aum_id = 2, aum_abbreviation = "gal", aum_cmp_id = 5, aum_deleted = "Y" }.Insert();
            new ApplicationUnitsOfMeasure { sys_row_id = Guid.NewGuid(), aum_id = 3, aum_abbreviation = "gal", aum_cmp_id = 5 }.Insert();

            // Of the three gal rows, one belongs to another company and one of company 5 is marked
            // deleted, leaving id 3.
            Assert.Equal(3, ApplicationUnitsOfMeasure.GetByAbbreviation("gal", 5).aum_id);
        }

        [Fact]
        public void BinAveragesAreThoseOfTheGrainPutInAfterSomeIsMovedOut()
        {
            new TestDatabase(typeof(FarmBinTransaction));
            // The view is created over the fresh table, and the test reads its columns with plain
            // SQL.
            Database.Instance.Execute(FarmBinCurrentInventoryView.ViewCreateString);
            new FarmBinTransaction { sys_row_id = Guid.NewGuid(), fbt_id = 1, fbt_Date = new DateTime(2024, 8, 1), fbt_FromType = "Field", fbt_ToType = "Bin", fbt_ToId = 4, fbt_Volume = 100, fbt_Moisture = 14, fbt_Protein = 12 }.Insert();
            new FarmBinTransaction { sys_row_id = Guid.NewGuid(), fbt_id = 2, fbt_Date = new DateTime(2024, 9, 1), fbt_FromType = "Bin", fbt_FromId = 4, fbt_ToType = "Contract", fbt_Volume = 50 }.Insert();

            string column(string name) => "select " + name + " from FarmBinCurrentInventoryView where fbn_id = 4";
            // Moving 50 out leaves 50. The expected averages equal the incoming grain's 14 and 12,
            // unchanged by the outgoing row, which carries no quality values.
            Assert.Equal(50, Database.Instance.ExecuteScalar<double>(column("current_volume")));
            Assert.Equal(14, Database.Instance.ExecuteScalar<double>(column("average_moisture")));
            Assert.Equal(12, Database.Instance.ExecuteScalar<double>(column("average_protein")));
        }

        [Fact]
        public void BinMovementsShowEachBinsCurrentInventory()
        {
            new TestDatabase(typeof(FarmBinTransaction), typeof(FarmBinDetails), typeof(FieldDetail), typeof(CodeCropType), typeof(GeoFileLayer), typeof(FarmContract));
            Database.Instance.Execute(FarmBinCurrentInventoryView.ViewCreateString);
            // The stored inventory of 999 on both bins is not what the expected values use. They
            // follow from the transactions: 100 in less 30 moved leaves 70 in bin 4, and bin 5
            // holds the 30.
            new FarmBinDetails { sys_row_id = Guid.NewGuid(), fbn_id = 4, fbn_CurrentInventory = 999 }.Insert();
            new FarmBinDetails { sys_row_id = Guid.NewGuid(), fbn_id = 5, fbn_CurrentInventory = 999 }.Insert();
            new FarmBinTransaction { sys_row_id = Guid.NewGuid(), fbt_id = 1, fbt_Date = new DateTime(2024, 8, 1), fbt_FromType = "Field", fbt_ToType = "Bin", fbt_ToId = 4, fbt_Volume = 100 }.Insert();
            new FarmBinTransaction { sys_row_id = Guid.NewGuid(), fbt_id = 2, fbt_Date = new DateTime(2024, 9, 1), fbt_FromType = "Bin", fbt_FromId = 4, fbt_ToType = "Bin", fbt_ToId = 5, fbt_Volume = 30 }.Insert();

            var move = FarmBinTransactionLight.GetAllByBinId(4).First();
            Assert.Equal((70m, 30m), (move.FromBinInventory, move.ToBinInventory));
            Assert.Equal(70m, FarmBinTransactionLight.GetAllByFarmId(0).First().FromBinInventory);
        }

        [Fact]
        public void CrmFiltersReadTheirOptionsThroughTheTranslator()
        {
            // Forms is initialised headless so DependencyService works without a screen, and each
            // option text reads as its key in brackets.
            Xamarin.Forms.Platform.Headless.Forms.Init();
            DependencyService.Register<ITranslateService, BracketTranslator>();

            var sort = new CRMSortFilter();
            Assert.Equal(5, sort.OptionsCount());
            Assert.Equal("[allCategories]", sort.GetReadableString((int)CRMSortFilter.Options.All));
            // An option number outside the five gives an empty string.
            Assert.Equal("", sort.GetReadableString(99));
            Assert.Equal("[all]", new CRMCreatorFilter().GetReadableString((int)CRMCreatorFilter.Options.All));
            Assert.Equal("[outstanding]", sort.GetReadableString(sort.GetDefaultOption()));
        }

        [Fact]
        public async Task CountDownTimerCountsDownThenElapsesOnce()
        {
            // A 40 ms count with a 20 ms interval. The handlers use Interlocked and a
            // TaskCompletionSource because the timer may raise them on other threads.
            var timer = new CountDownTimer(TimeSpan.FromMilliseconds(40)) { Interval = TimeSpan.FromMilliseconds(20) };
            var ticks = 0;
            var elapsed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            timer.IntervalPassed += (s, e) => Interlocked.Increment(ref ticks);
            timer.TimeElapsed += (s, e) => elapsed.TrySetResult(true);

            timer.Start();
            Assert.True(timer.IsTimerRunning);
            await Task.WhenAny(elapsed.Task, Task.Delay(5000));
            // After waiting up to 5 s for the elapsed event, 100 ms more lets any late tick or
            // second elapse be counted before the asserts.
            await Task.Delay(100);

            Assert.True(elapsed.Task.IsCompleted);
            Assert.True(timer.IsTimerStopped);
            Assert.Equal(3, ticks);
            // Reset restores the full countdown time.
            timer.Reset();
            Assert.Equal(TimeSpan.FromMilliseconds(40), timer.CountDownTime);
        }

        [Fact]
        public void ConvertersMapKeysToTextAndItemsBack()
        {
            Xamarin.Forms.Platform.Headless.Forms.Init();
            DependencyService.Register<ITranslateService, BracketTranslator>();
            var culture = CultureInfo.InvariantCulture;

            var dates = new WeatherDateFilterConverter();
            Assert.Equal("[last7Days]", dates.Convert(Constants.PremiumWeatherDateFilters[1], typeof(string), null, culture));
            // ConvertBack takes the item out of the CheckedItem as it is, untranslated.
            Assert.Equal("Last 30 days", dates.ConvertBack(new CheckedItem<string>("Last 30 days"), typeof(string), null, culture));

            var overlays = new WeatherOverlayConverter();
            Assert.Equal("[high]", overlays.Convert("High", typeof(string), null, culture));
            // Converting back matches the translated text; text matching no overlay falls back to
            // "None".
            Assert.Equal("High", overlays.ConvertBack("[high]", typeof(string), null, culture));
            Assert.Equal("None", overlays.ConvertBack("no such text", typeof(string), null, culture));

            // The value is ignored; the icon comes from the parameter, turned into the character
            // whose code is the enum's number.
            var symbol = new TabsFontSymbolConverter().Convert(null, typeof(string), TabsFontIconSymbols.Refresh, culture);
            Assert.Equal(((char)TabsFontIconSymbols.Refresh).ToString(), symbol);
        }
    }
}
