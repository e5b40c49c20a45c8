// Stand-in for the VarioDoc web service (SOAP 1.1, namespace
// http://webservice.connections.variodoc.centersight.net/): users, their tractors and a job store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// Keeps users with their tractors and the jobs sent to them. A job's state on an active
    /// tractor moves on one step (queued, processing, done) each time it is reported; on an
    /// inactive tractor it stays queued. A job done on all its tractors is a result until deleted.
    /// Error codes: 0 ok, 1 unauthorized, 3 parameter missing, 4 id unknown, 5 data empty.
    /// </summary>
    public class VarioDocServer : ISoapService
    {
        public static readonly XNamespace Ns = "http://webservice.connections.variodoc.centersight.net/";

        private class Tractor
        {
            public string Id;
            public bool Active;
            public DateTime? LastSeen;
        }

        private class Job
        {
            public string Id;
            public string ContentType;
            public byte[] Data;
            public Dictionary<Tractor, string> States = new Dictionary<Tractor, string>();
            public DateTime? Done;
        }

        private class User
        {
            public string Password;
            public List<Tractor> Tractors = new List<Tractor>();
            public List<Job> Jobs = new List<Job>();
        }

        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();
        private int _lastJobNumber;

        public VarioDocServer(XElement seed)
        {
            foreach (XElement user in seed.Elements("varioDoc"))
            {
                _users[(string)user.Attribute("user")] = new User
                {
                    Password = (string)user.Attribute("password"),
                    Tractors = user.Elements("tractor").Select(o => new Tractor
                    {
                        Id = (string)o.Attribute("id"),
                        Active = (bool)o.Attribute("active"),
                        LastSeen = (DateTime?)o.Attribute("lastSeen"),
                    }).ToList(),
                };
            }
        }

        public XElement Handle(XElement request)
        {
            User user = Authenticate(SoapHost.Child(request, "auth"));
            string id = SoapHost.Text(request, "id");
            switch (request.Name.LocalName)
            {
                case "checkAuthentication":
                    return Response(request, new XElement("return", user != null));
                case "getTractors":
                    return Response(request, Authorized(user).Tractors.Select(o => new XElement("return",
                        new XElement("active", o.Active),
                        new XElement("tractorId", o.Id),
                        o.LastSeen.HasValue ? new XElement("timestampLastSeen", o.LastSeen.Value) : null)));
                case "sendJob":
                    return Response(request, Send(user, SoapHost.Child(request, "job"),
                        SoapHost.Children(request, "target").Select(o => o.Value).ToList()));
                case "sendJobAll":
                    return Response(request, Send(user, SoapHost.Child(request, "job"),
                        user == null ? null : user.Tractors.Select(o => o.Id).ToList()));
                case "getJobState":
                    return Response(request, ReportStates(Authorized(user).Jobs.FirstOrDefault(o => o.Id == id)));
                case "getResults":
                    return Response(request, Authorized(user).Jobs.Where(o => o.Done.HasValue).Select(o => new XElement("return",
                        new XElement("data", Convert.ToBase64String(o.Data)),
                        new XElement("contentType", o.ContentType),
                        new XElement("id", o.Id))));
                case "deleteResults":
                    return Response(request, new XElement("return", Delete(user, SoapHost.Children(request, "id").Select(o => o.Value))));
                case "cancelJob":
                    return Response(request, new XElement("return", Cancel(user, id)));
                default:
                    throw new SoapFault("Client", "Unknown operation " + request.Name.LocalName);
            }
        }

        private static XElement Response(XElement request, params object[] content)
        {
            return new XElement(Ns + (request.Name.LocalName + "Response"), new XAttribute(XNamespace.Xmlns + "ns2", Ns), content);
        }

        private User Authenticate(XElement auth)
        {
            User user;
            string name = SoapHost.Text(auth, "user");
            return name != null && _users.TryGetValue(name, out user) && user.Password == SoapHost.Text(auth, "password") ? user : null;
        }

        private static User Authorized(User user)
        {
            if (user == null)
            {
                throw new SoapFault("Client", "Unauthorized");
            }
            return user;
        }

        private XElement Send(User user, XElement job, List<string> targets)
        {
            int errorCode = 0;
            Job stored = null;
            if (user == null)
            {
                errorCode = 1;
            }
            else if (job == null || targets == null || targets.Count == 0)
            {
                errorCode = 3;
            }
            else if (string.IsNullOrEmpty(SoapHost.Text(job, "data")))
            {
                errorCode = 5;
            }
            else if (targets.Any(t => !user.Tractors.Any(o => o.Id == t)))
            {
                errorCode = 4;
            }
            else
            {
                stored = new Job
                {
                    Id = "job-" + ++_lastJobNumber,
                    ContentType = SoapHost.Text(job, "contentType"),
                    Data = Convert.FromBase64String(SoapHost.Text(job, "data")),
                };
                foreach (string target in targets.Distinct())
                {
                    stored.States[user.Tractors.First(o => o.Id == target)] = "STATE_QUEUED";
                }
                user.Jobs.Add(stored);
            }
            return new XElement("return",
                new XElement("errorCode", errorCode),
                stored == null ? null : new XElement("id", stored.Id),
                new XElement("success", stored != null));
        }

        private static IEnumerable<XElement> ReportStates(Job job)
        {
            var report = new List<XElement>();
            if (job == null)
            {
                return report;
            }
            foreach (Tractor tractor in job.States.Keys.ToList())
            {
                string state = job.States[tractor];
                report.Add(new XElement("return",
                    new XElement("progress", state == "STATE_DONE" ? 100 : state == "STATE_PROCESSING" ? 50 : 0),
                    new XElement("state", state),
                    job.Done.HasValue ? new XElement("timestampDone", job.Done.Value) : null,
                    tractor.LastSeen.HasValue ? new XElement("timestampLastSeen", tractor.LastSeen.Value) : null,
                    new XElement("tractorId", tractor.Id)));
                if (tractor.Active && (state == "STATE_QUEUED" || state == "STATE_PROCESSING"))
                {
                    job.States[tractor] = state == "STATE_QUEUED" ? "STATE_PROCESSING" : "STATE_DONE";
                    tractor.LastSeen = DateTime.UtcNow;
                }
            }
            if (job.States.Values.All(o => o == "STATE_DONE"))
            {
                job.Done = job.Done ?? DateTime.UtcNow;
            }
            return report;
        }

        private static int Delete(User user, IEnumerable<string> ids)
        {
            if (user == null)
            {
                return 1;
            }
            int unknown = 0;
            foreach (string id in ids)
            {
                unknown += user.Jobs.RemoveAll(o => o.Id == id && o.Done.HasValue) == 0 ? 1 : 0;
            }
            return unknown == 0 ? 0 : 4;
        }

        private static int Cancel(User user, string id)
        {
            if (user == null)
            {
                return 1;
            }
            Job job = user.Jobs.FirstOrDefault(o => o.Id == id);
            if (job == null)
            {
                return 4;
            }
            foreach (Tractor tractor in job.States.Keys.ToList())
            {
                if (job.States[tractor] != "STATE_DONE")
                {
                    job.States[tractor] = "STATE_FAILED";
                }
            }
            return 0;
        }
    }
}
