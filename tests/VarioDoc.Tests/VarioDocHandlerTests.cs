/*
 * Exercises VarioDocHandler against the SOAP services that ServerFixture starts once for the whole
 * class, using the seeded farmer account. xUnit builds a new class instance per test, so each test
 * gets its own four-byte temp file, which Dispose deletes. The job tests rely on the service
 * moving a job one state further on each GetJobState poll: Queued, then Processing, then Done.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.JaldaVik.VarioDoc.Service.VarioDocService;
using ServiceClients.Tests;

namespace VarioDoc.Tests
{
    public class VarioDocHandlerTests : IClassFixture<ServerFixture>, IDisposable
    {
        private readonly VarioDocHandler _handler = new VarioDocHandler("farmer", "secret", VarioDocServiceType.Pro);
        private readonly string _file = Path.GetTempFileName();

        public VarioDocHandlerTests()
        {
            File.WriteAllBytes(_file, new byte[] { 1, 2, 3, 4 });
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        private string Send()
        {
            VarioDocErrorCode errorCode;
            // Sends to serial T-1001 and fails the test on any error code other than Ok, so
            // callers can use the returned job id directly.
            string jobId = _handler.SendFile("T-1001", _file, "application/zip", out errorCode);
            Assert.Equal(VarioDocErrorCode.Ok, errorCode);
            return jobId;
        }

        [Fact]
        public void CheckAuthentication_FailureClearsTheHandler()
        {
            Assert.True(_handler.CheckAuthentication());
            var wrong = new VarioDocHandler("farmer", "wrong", VarioDocServiceType.Basic);
            Assert.False(wrong.CheckAuthentication());
            // A failed check leaves the handler unusable, so GetDevices throws
            // InvalidOperationException instead of calling the service.
            Assert.Throws<InvalidOperationException>(() => wrong.GetDevices());
        }

        [Fact]
        public void GetDevices_ReportsLastSeenOnlyWhenKnown_AndHasDeviceMatches()
        {
            var devices = _handler.GetDevices().ToDictionary(o => o.SerialNumber);
            Assert.Equal(new DateTime(2026, 5, 1, 10, 0, 0, DateTimeKind.Utc), devices["T-1001"].LastSeen.Value.ToUniversalTime());
            Assert.True(devices["T-1001"].Active);
            Assert.Null(devices["T-1002"].LastSeen);
            Assert.True(_handler.HasDevice("T-1002"));
            // Serial lookup is case sensitive.
            Assert.False(_handler.HasDevice("t-1002"));
        }

        [Fact]
        public void SendFile_ReturnsJobId_OrNullWithTheServiceErrorCode()
        {
            Assert.StartsWith("job-", Send());
            VarioDocErrorCode errorCode;
            // An unknown serial yields a null job id, with the reason returned in the out
            // parameter.
            Assert.Null(_handler.SendFile("T-9999", _file, "application/zip", out errorCode));
            Assert.Equal(VarioDocErrorCode.IdUnknown, errorCode);
        }

        [Fact]
        public void GetJobState_MapsTheServiceStates()
        {
            string jobId = Send();
            Assert.Equal(VarioDocJobState.Queued, _handler.GetJobState(jobId));
            Assert.Equal(VarioDocJobState.Processing, _handler.GetJobState(jobId));
            Assert.Equal(VarioDocJobState.Done, _handler.GetJobState(jobId));

            string cancelled = Send();
            using (var client = new VarioDocClient(1))
            {
                // Cancels through the raw service client, bypassing the handler; 0 is the success
                // result the service gives here.
                Assert.Equal(0, client.fwCancelJob(new authentication { user = "farmer", password = "secret" }, cancelled));
            }
            Assert.Equal(VarioDocJobState.Failed, _handler.GetJobState(cancelled));
        }

        [Fact]
        public void GetFiles_ReturnsFinishedJobs_AndDeleteFilesSucceedsOnlyWhenAllAreDeleted()
        {
            string jobId = Send();
            // Polls until Done; because each call advances the job, the loop ends after a few
            // polls.
            while (_handler.GetJobState(jobId) != VarioDocJobState.Done)
            {
            }
            VarioDocFile file = _handler.GetFiles().Single(o => o.Id == jobId);
            Assert.Equal("application/zip", file.DataType);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, file.Data);

            Assert.True(_handler.DeleteFiles(new[] { jobId }));
            Assert.DoesNotContain(_handler.GetFiles(), o => o.Id == jobId);
            // Deleting the same id again returns false, since that file is already gone.
            Assert.False(_handler.DeleteFiles(new[] { jobId }));
        }
    }
}
