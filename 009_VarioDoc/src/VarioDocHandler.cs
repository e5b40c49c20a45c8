/*
 * Wraps a generated web-service client behind a handler that holds one set of credentials and an
 * endpoint configuration name chosen by service tier. Each public call opens its own client with
 * that name and passes the stored credentials. It then maps the returned service objects into the
 * local device, file and enum types and disposes the client. A failed CheckAuthentication nulls
 * both stored fields, so any later call carries null credentials and a null endpoint name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VarioDocService = Brimeto.JaldaVik.VarioDoc.Service.VarioDocService;

namespace VarioDoc
{
    public class VarioDocDevice
    {
        public string SerialNumber { get; set; }
        public bool Active { get; set; }
        public DateTime? LastSeen { get; set; }
    }

    public class VarioDocFile
    {
        public string Id { get; set; }
        public string DataType { get; set; }
        public byte[] Data { get; set; }
    }

    public enum VarioDocServiceType
    {
        Basic,
        Pro,
    }

    public class VarioDocHandler
    {
        private VarioDocService.authentication _authentication;
        private string _endpointConfigName;

        public VarioDocHandler(string username, string password, VarioDocServiceType serviceType)
        {
            _authentication = new VarioDocService.authentication() { user = username, password = password };
            // An enum value outside Basic and Pro matches no case, which leaves the endpoint name
            // null.
            switch (serviceType)
            {
                case VarioDocServiceType.Basic:
                    _endpointConfigName = "VarioDocService_Basic";
                    break;
                case VarioDocServiceType.Pro:
                    _endpointConfigName = "VarioDocService_Pro";
                    break;
            }
        }

        public bool CheckAuthentication()
        {
            var result = false;
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                result = client.checkAuthentication(_authentication);
            }
            // Clearing state here means the handler must be rebuilt with new credentials after a
            // rejected check.
            if (!result)
            {
                _authentication = null;
                _endpointConfigName = null;
            }
            return result;
        }

        public ICollection<VarioDocDevice> GetDevices()
        {
            var result = new List<VarioDocDevice>();
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                var list = client.getTractors(_authentication);
                // A null array from the service becomes an empty collection, so callers never
                // receive null.
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        result.Add(ToDevice(item));
                    }
                }
            }
            return result;
        }

        private VarioDocDevice ToDevice(VarioDocService.tractorInfo vd)
        {
            return new VarioDocDevice()
            {
                SerialNumber = vd.tractorId,
                Active = vd.active,
                LastSeen = vd.timestampLastSeenSpecified
                    ? new DateTime?(vd.timestampLastSeen)
                    : new DateTime?(),
            };
        }

        public bool HasDevice(string deviceId)
        {
            var devices = GetDevices();
            // Every call fetches the full device list again, and the match is an exact,
            // case-sensitive string comparison.
            return devices.Any(o => o.SerialNumber == deviceId);
        }

        public VarioDocJobState GetJobState(string jobId)
        {
            // Queued is returned when the service sends back a null or empty state list.
            var result = VarioDocJobState.Queued;
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                var list = client.getJobState(_authentication, jobId);
                if (list != null && list.Count() > 0)
                {
                    // Only the first entry is read, and the cast maps by underlying number, so the
                    // service's state order must match VarioDocJobState; for example, 3 becomes
                    // Done.
                    result = (VarioDocJobState)list.First().state;
                }
            }
            return result;
        }

        public ICollection<VarioDocFile> GetFiles()
        {
            var result = new List<VarioDocFile>();
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                var list = client.getResults(_authentication);
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        result.Add(ToFile(item));
                    }
                }
            }
            return result;
        }

        private VarioDocFile ToFile(VarioDocService.job job)
        {
            return new VarioDocFile()
            {
                Id = job.id,
                DataType = job.contentType,
                Data = job.data,
            };
        }

        public bool DeleteFiles(ICollection<string> jobIds)
        {
            bool result = false;
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                // A null jobIds throws ArgumentNullException from ToArray before any request is
                // sent.
                var count = client.deleteResults(_authentication, jobIds.ToArray());
                // Success means the service returned exactly 0; a return of 2, for example, gives
                // false.
                result = count == 0;
            }
            return result;
        }

        public string SendFile(string deviceId, string filename, string type,
            out VarioDocErrorCode errorCode)
        {
            string result = null;
            // The out parameter is assigned first so that it is set even before the service
            // answers.
            errorCode = VarioDocErrorCode.Ok;
            using (var client = new VarioDocService.VarioDocClient(_endpointConfigName))
            {
                // The whole file is read into memory, and a missing file throws before sendJob is
                // called.
                var job = new VarioDocService.job()
                {
                    contentType = type,
                    data = File.ReadAllBytes(filename),
                };
                var transferResult = client.sendJob(_authentication, job, new[] { deviceId });
                if (transferResult.success)
                {
                    result = transferResult.id;
                }

                // The service code overwrites Ok even on success, and numbers with no enum member
                // stay as raw values; for example, 4 becomes IdUnknown.
                errorCode = (VarioDocErrorCode)transferResult.errorCode;
            }
            return result;
        }
    }

    /// <summary>
    /// These numbers line up with the order of the service's state enum, which GetJobState depends
    /// on.
    /// </summary>
    public enum VarioDocJobState
    {
        Queued = 0,
        Failed = 1,
        Processing = 2,
        Done = 3,
    }

    public enum VarioDocErrorCode
    {
        /// <summary>
        /// Unknown is never produced by the code shown, since SendFile casts the service's number
        /// directly.
        /// </summary>
        Unknown = -1,
        Ok = 0,
        Unauthorized = 1,
        ServerError = 2,
        ParamNull = 3,
        IdUnknown = 4,
        DataEmpty = 5,
    }
}
