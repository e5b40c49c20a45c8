/*
 * Exercises the VarioDoc handler and then two insurers' clients through shared interfaces. With
 * VarioDoc it authenticates, lists devices, sends one file to a tractor and polls the job. It then
 * prints and deletes every result file on the account. The same planting polygon is then queried
 * and submitted with each insurer, with its crop code changed between the two. The exit code is 0
 * only when authentication passes, the send returns a job id and neither insurer call throws.
 */
using System;
using System.Linq;
using Brimeto.JaldaVik.CropInsurance.Service;
using VarioDoc;
using CaldaVex = Brimeto.JaldaVik.CropInsurance.Service.CaldaVexService;
using GreatAg = Brimeto.JaldaVik.CropInsurance.Service.GreatAgService;

namespace ServiceClients
{
    /// <summary>
    /// Calls the VarioDoc handler and both insurers' clients against the endpoints of
    /// ServiceEndpoints.config.
    /// Usage: ServiceClients file [user password tractorId [grower password [policyNumber taxId]]]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The file path is required; with no arguments this indexing throws.
            string file = args[0];
            // User, password and tractor id are taken only when all three are given (Length above
            // 3); otherwise all three keep their defaults.
            string user = args.Length > 3 ? args[1] : "farmer";
            string password = args.Length > 3 ? args[2] : "secret";
            string tractorId = args.Length > 3 ? args[3] : "T-1001";

            var handler = new VarioDocHandler(user, password, VarioDocServiceType.Basic);
            bool authenticated = handler.CheckAuthentication();
            Console.WriteLine("VarioDoc authentication: {0}", authenticated);
            if (!authenticated)
            {
                return 1;
            }
            foreach (VarioDocDevice device in handler.GetDevices())
            {
                Console.WriteLine("Device {0} active={1} last seen={2:o}", device.SerialNumber, device.Active, device.LastSeen);
            }
            Console.WriteLine("Has device {0}: {1}", tractorId, handler.HasDevice(tractorId));
            VarioDocErrorCode errorCode;
            // A null job id means the send failed; errorCode is printed either way, and the run
            // then ends with 1.
            string jobId = handler.SendFile(tractorId, file, "application/octet-stream", out errorCode);
            Console.WriteLine("Sent {0}: job {1}, {2}", file, jobId, errorCode);
            if (jobId == null)
            {
                return 1;
            }
            VarioDocJobState state;
            // A job for an inactive tractor stays queued: the state is asked for a few times only.
            int polls = 0;
            // The && short-circuits, so polls grows only while the job is queued or processing;
            // the fifth ask sets it to 5 and ends the loop, giving at most five GetJobState calls.
            do
            {
                state = handler.GetJobState(jobId);
                Console.WriteLine("Job {0}: {1}", jobId, state);
            }
            while ((state == VarioDocJobState.Queued || state == VarioDocJobState.Processing) && ++polls < 5);
            // Fetched once and reused, so exactly the listed files are deleted, including results
            // from jobs other than this one.
            var files = handler.GetFiles();
            foreach (VarioDocFile result in files)
            {
                Console.WriteLine("Result {0}: {1}, {2} bytes", result.Id, result.DataType, result.Data.Length);
            }
            Console.WriteLine("Deleted results: {0}", handler.DeleteFiles(files.Select(o => o.Id).ToList()));

            // The WKT ring closes on its first point, as a polygon ring must.
            var polygon = new GreatAg.PlantingPolygon
            {
                CommonName = "North 40",
                IntendedHarvestYear = 2026,
                RMACropCode = "0041",
                PlantedAcres = 40m,
                InsuredSharePercent = 100m,
                WKTPolygon = "POLYGON ((-93.6 42.0, -93.59 42.0, -93.59 42.01, -93.6 42.0))",
            };
            // The grower account is taken from the arguments only when both name and password are
            // given (Length above 5).
            var greatAgAccount = new GreatAg.Credentials
            {
                Username = args.Length > 5 ? args[4] : "grower",
                Password = args.Length > 5 ? args[5] : "pw123",
            };
            bool succeeded;
            using (var client = new GreatAg.GreatAgServiceClient("BasicHttpBinding_GreatAgService"))
            {
                // The endpoint names select configurations from the application's service
                // configuration; each client is disposed when its using block ends.
                succeeded = QueryAndSubmit("GreatAg", client, greatAgAccount, polygon);
            }
            var caldaVexAccount = new CaldaVex.Identity
            {
                PolicyNumber = args.Length > 7 ? args[6] : "PA-1001",
                TaxIdCode = args.Length > 7 ? args[7] : "123456789",
                IntendedHarvestYear = 2026,
            };
            // The same polygon object is changed after the first insurer's call, so only the
            // second submission carries the new crop code.
            polygon.RMACropCode = "0081";
            using (var client = new CaldaVex.PrecisionAgServiceClient("BasicHttpBinding_PrecisionAgService"))
            {
                // &= does not short-circuit, so the second insurer is still called after a failure
                // with the first.
                succeeded &= QueryAndSubmit("CaldaVex", client, caldaVexAccount, polygon);
            }
            return succeeded ? 0 : 1;
        }

        /// <summary>
        /// Queries and submits with one insurer; prints the insurer's fault and returns false when one is met.
        /// </summary>
        private static bool QueryAndSubmit(string insurer, IFwServiceClient client, IFwAccount account, IFwPlantingPolygon polygon)
        {
            // Any exception from query or submit makes the result false; the submit code is
            // printed, not checked.
            try
            {
                foreach (IFwCrop crop in client.Query(account, 2026))
                {
                    Console.WriteLine("{0} insured crop {1} in {2}-{3} for {4}", insurer, crop.RMACropCode, crop.FIPSStateCode, crop.FIPSCountyCode, crop.IntendedHarvestYear);
                }
                string message;
                int code = client.Submit(account, new[] { polygon }, out message);
                Console.WriteLine("{0} submit: {1} {2}", insurer, code, message);
            }
            catch (Exception e)
            {
                // GetBaseException gives the innermost exception, so a fault wrapped by the client
                // prints its own message.
                Console.WriteLine("{0} fault: {1}", insurer, e.GetBaseException().Message);
                return false;
            }
            return true;
        }
    }
}
