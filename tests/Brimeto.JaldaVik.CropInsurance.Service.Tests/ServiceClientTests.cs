/*
 * Exercises two System.ServiceModel service clients, GreatAg and CaldaVex, through the shared
 * IFwServiceClient interface. xUnit creates one ServerFixture and shares it across these tests.
 * Each check builds a fresh client from a named binding configuration and passes it the account
 * type that client expects. The checks cover the crops a query returns, the code and message a
 * submit returns, and the fault types each client throws. Polygon builds GreatAg planting
 * polygons, and the CaldaVex client also accepts them through IFwPlantingPolygon.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Brimeto.JaldaVik.CropInsurance.Service;
using ServiceClients.Tests;
using CaldaVex = Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService;
using GreatAg = Brimeto.JaldaVik.CropInsurance.Service.GreatAgService;

namespace Brimeto.JaldaVik.CropInsurance.Service.Tests
{
    public class ServiceClientTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// GreatAg accounts sign in with a user name and password. The CaldaVex account below is
        /// identified by policy number, tax id code and harvest year instead.
        /// </summary>
        private static readonly IFwAccount GreatAgAccount = new GreatAg.Credentials { Username = "grower", Password = "pw123" };
        private static readonly IFwAccount CaldaVexAccount = new CaldaVex.Identity { PolicyNumber = "PA-1001", TaxIdCode = "123456789", IntendedHarvestYear = 2026 };

        private static IFwServiceClient GreatAgClient()
        {
            // The string must match a configured endpoint binding name. A new client is built for
            // every call, so no client state carries over between checks.
            return new GreatAg.GreatAgServiceClient("BasicHttpBinding_GreatAgService");
        }

        private static IFwServiceClient CaldaVexClient()
        {
            return new CaldaVex.PrecisionAgServiceClient("BasicHttpBinding_PrecisionAgService");
        }

        /// <summary>
        /// The default WKT is a closed ring, so it is a valid polygon. The fault test passes a
        /// LINESTRING to make validation fail.
        /// </summary>
        private static IFwPlantingPolygon Polygon(string rmaCropCode, string wkt = "POLYGON ((0 0, 1 0, 1 1, 0 0))")
        {
            return new GreatAg.PlantingPolygon
            {
                IntendedHarvestYear = 2026,
                RMACropCode = rmaCropCode,
                PlantedAcres = 40m,
                InsuredSharePercent = 100m,
                WKTPolygon = wkt,
                PlantingOccurrences = new IFwPlantingOccurrence[] { new GreatAg.PlantingOccurrence { PlantedAcres = 40m, PlantingDate = new DateTime(2026, 5, 1) } },
            };
        }

        [Fact]
        public void Query_ReturnsTheInsuredCropsOfTheYear()
        {
            IFwCrop[] crops = GreatAgClient().Query(GreatAgAccount, 2026);
            Assert.Equal(new[] { "0041", "0081" }, crops.Select(o => o.RMACropCode).OrderBy(o => o));
            Assert.All(crops, o => Assert.Equal("19", o.FIPSStateCode));
            // Year 0 returns three crops, one more than 2026 returns, so 0 is not treated as a
            // single year here.
            Assert.Equal(3, GreatAgClient().Query(GreatAgAccount, 0).Length);

            // The CaldaVex account carries its own harvest year, and for it the query returns
            // exactly one crop.
            IFwCrop crop = CaldaVexClient().Query(CaldaVexAccount, 2026).Single();
            Assert.Equal("0081", crop.RMACropCode);
            Assert.Equal(2026, crop.IntendedHarvestYear);
        }

        [Fact]
        public void Submit_ReturnsTheServiceCodeAndMessage()
        {
            string message;
            // Submit returns an integer code and gives its text through the out parameter. Two
            // polygons give 0 and a message starting "Accepted 2".
            Assert.Equal(0, GreatAgClient().Submit(GreatAgAccount, new[] { Polygon("0041"), Polygon("0081") }, out message));
            Assert.StartsWith("Accepted 2 planting polygons", message);

            Assert.Equal(0, CaldaVexClient().Submit(CaldaVexAccount, new[] { Polygon("0081") }, out message));
            Assert.StartsWith("Accepted 1 planting polygons", message);
        }

        [Fact]
        public void Faults_AreRethrownAsEachClientDefines()
        {
            var stranger = new GreatAg.Credentials { Username = "grower", Password = "wrong" };
            // A wrong password surfaces as FaultException<FwSystemFault>, with an id and a message
            // in the fault detail.
            var systemFault = Assert.Throws<FaultException<FwSystemFault>>(() => GreatAgClient().Query(stranger, 2026));
            Assert.Equal("Unauthorized", systemFault.Detail.Id);
            Assert.Equal("The credentials are not valid.", systemFault.Detail.Message);

            string message;
            var validationFault = Assert.Throws<FaultException<FwValidationFault>>(
                () => GreatAgClient().Submit(GreatAgAccount, new[] { Polygon("0041", "LINESTRING (0 0, 1 1)") }, out message));
            Assert.Equal("The planting data is not valid.", validationFault.Reason.ToString());

            // Assert.Throws needs the exact type, so the CaldaVex client throws a plain Exception
            // wrapping its own fault type. Crop 0041 was not among the crops the CaldaVex query
            // returned.
            var general = Assert.Throws<Exception>(() => CaldaVexClient().Submit(CaldaVexAccount, new[] { Polygon("0041") }, out message));
            Assert.IsType<FaultException<CaldaVex.ValidationFault>>(general.InnerException);
        }
    }
}
