// Stand-in for the CIRM web service that com.zenlario.cirm.CIRMComm talks to (the real service can't be had here).
// It serves the stations, jobs, materials and profiles of cirm-data.xml on http://localhost:<port>/cirm/<servlet>,
// keeps sessions in a JSESSIONID cookie, and checks and records the stores it is sent.
// Usage: CirmServer.exe <port> [data file, default cirm-data.xml beside the program]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace CirmStub
{
    public class CirmServer
    {
        private static readonly string[] jobServlets = { "CutJobs", "FoldJobs", "RollJobs", "ShearJobs", "SlitJobs", "TrimFormJobs" };

        /// <summary>The attributes that each store record must carry.</summary>
        private static readonly Dictionary<string, string[]> storeAttributes = new Dictionary<string, string[]>
        {
            { "ItemDefectStore", new[] { "code", "dateTime", "identifier", "itemDefectId", "itemDefectName", "stationId" } },
            { "ItemWorkStartStore", new[] { "dateTime", "identifier", "stationId" } },
            { "ItemWorkCompleteStore", new[] { "dateTime", "identifier", "stationId" } },
            { "ItemWorkAbortStore", new[] { "dateTime", "identifier", "stationId" } },
            { "MaterialConsumedStore", new[] { "dateTime", "identifier", "materialConsumedId", "materialConsumedName", "quantity", "scrapRatio", "stationId" } },
            { "OperatorEventStore", new[] { "code", "dateTime", "operatorEventId", "operatorEventName", "stationId", "userId" } },
            { "StationAlertStore", new[] { "active", "code", "dateTime", "stationAlertId", "stationAlertName", "stationId", "type" } },
            { "StationParameterStore", new[] { "dateTime", "fromParameter", "stationId", "stationParameterId", "stationParameterName", "toParameter" } },
            { "StationStateStore", new[] { "currentState", "dateTime", "previousState", "stationId", "stationStateId", "stationStateName" } },
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly XElement data;
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        /// <summary>Every request root received, in order.</summary>
        public readonly List<XElement> Received = new List<XElement>();
        /// <summary>Every store record accepted, in order.</summary>
        public readonly List<XElement> Stored = new List<XElement>();

        public CirmServer(int port, string dataFile)
        {
            data = XElement.Load(dataFile);
            listener.Prefixes.Add("http://localhost:" + port + "/cirm/");
        }

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cirm-data.xml");
            new CirmServer(int.Parse(args[0]), dataFile).Start();
            Console.WriteLine("CIRM stand-in listening on http://localhost:" + args[0] + "/cirm");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Cookie cookie = context.Request.Cookies["JSESSIONID"];
                XElement reply;
                try
                {
                    reply = Handle(context.Request.Url.AbsolutePath.Substring("/cirm/".Length), XElement.Parse(body), cookie == null ? "" : cookie.Value);
                }
                catch (Exception ex)
                {
                    reply = Response("Error", "ERROR", ex.Message);
                }
                Console.WriteLine(context.Request.Url.AbsolutePath + " -> " + reply.ToString(SaveOptions.DisableFormatting));
                byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>Does the work of one request posted to a servlet and gives back the reply.</summary>
        public XElement Handle(string servlet, XElement request, string sessionId)
        {
            lock (Received)
            {
                Received.Add(request);
                if (servlet == "Authenticate")
                {
                    return Authenticate((string)request.Attribute("stationId"), (string)request.Attribute("password"));
                }
                if (servlet == "TestConnection")
                {
                    return Response("Success", "NO ERROR", "station " + (string)request.Attribute("stationId") + " reached CIRM at " + (string)request.Attribute("dateTime"));
                }
                if (!sessions.ContainsKey(sessionId))
                {
                    return Response("Error", "ERROR", "no valid session for " + servlet + ": authenticate first");
                }
                if (jobServlets.Contains(servlet))
                {
                    return Found(servlet, Jobs(servlet.TrimEnd('s'), request));
                }
                if (servlet == "Materials" || servlet == "Profiles")
                {
                    string kind = servlet.TrimEnd('s');
                    string id = (string)request.Attribute(kind.ToLower() + "Id");
                    return Found(servlet, data.Descendants(kind).Where(e => id == null || (string)e.Attribute(kind.ToLower() + "Id") == id));
                }
                if (servlet == "MaterialValidate")
                {
                    return MaterialValidate(request);
                }
                XElement record = request.Elements().FirstOrDefault();
                if (record != null && storeAttributes.ContainsKey(record.Name.LocalName))
                {
                    return Store(record);
                }
                return Response("Error", "ERROR", "unknown servlet " + servlet);
            }
        }

        private XElement Authenticate(string stationId, string password)
        {
            XElement station = data.Elements("Station").FirstOrDefault(s => (string)s.Attribute("stationId") == stationId);
            if (station == null || (string)station.Attribute("password") != password)
            {
                return new XElement("AuthenticateResponse", new XAttribute("code", "INVALID"),
                    new XAttribute("message", "station " + stationId + " unknown or password wrong"));
            }
            string sessionId = Guid.NewGuid().ToString("N");
            sessions[sessionId] = stationId;
            return new XElement("AuthenticateResponse", new XAttribute("code", "VALID"), new XAttribute("sessionId", sessionId),
                new XAttribute("message", "station " + stationId + " signed in"));
        }

        /// <summary>The jobs of a kind filtered by the request's stationId, jobId, bundleId, complete flag and
        /// production date range; a filter the request leaves out matches every job.</summary>
        private IEnumerable<XElement> Jobs(string kind, XElement request)
        {
            DateTimeOffset begin = request.Attribute("productionDateTimeBegin") == null ? DateTimeOffset.MinValue : DateTimeOffset.Parse((string)request.Attribute("productionDateTimeBegin"));
            DateTimeOffset end = request.Attribute("productionDateTimeEnd") == null ? DateTimeOffset.MaxValue : DateTimeOffset.Parse((string)request.Attribute("productionDateTimeEnd"));
            return data.Element("Jobs").Elements(kind).Where(job =>
            {
                DateTimeOffset produced = DateTimeOffset.Parse((string)job.Attribute("productionDateTime"));
                return Matches(request, job, "stationId") && Matches(request, job, "jobId") && Matches(request, job, "bundleId")
                    && ((string)request.Attribute("complete") ?? "false") == ((string)job.Attribute("complete") ?? "false")
                    && produced >= begin && produced <= end;
            });
        }

        private static bool Matches(XElement request, XElement job, string name)
        {
            return request.Attribute(name) == null || (string)request.Attribute(name) == (string)job.Attribute(name);
        }

        private XElement MaterialValidate(XElement request)
        {
            string jobId = (string)request.Attribute("jobId");
            string identifier = (string)request.Attribute("identifier");
            XElement job = data.Element("Jobs").Elements().FirstOrDefault(e => (string)e.Attribute("jobId") == jobId);
            if (job == null)
            {
                return Response("Error", "ERROR", "no job " + jobId);
            }
            if ((string)job.Attribute("materialId") != identifier)
            {
                return Response("Error", "ERROR", "material " + identifier + " does not match job " + jobId + ", which needs " + (string)job.Attribute("materialId"));
            }
            return Response("Success", "NO ERROR", "material " + identifier + " matches job " + jobId);
        }

        /// <summary>Records a store whose record carries all its attributes; an item record must name the
        /// workId of a known job.</summary>
        private XElement Store(XElement record)
        {
            string recordName = record.Name.LocalName;
            string missing = storeAttributes[recordName].FirstOrDefault(a => record.Attribute(a) == null);
            if (missing != null)
            {
                return Response("Error", "ERROR", recordName + " lacks " + missing);
            }
            string identifier = (string)record.Attribute("identifier");
            if (recordName.StartsWith("Item") && !data.Element("Jobs").Elements().Any(e => (string)e.Attribute("workId") == identifier))
            {
                return Response("Error", "ERROR", recordName + ": no work item " + identifier);
            }
            Stored.Add(record);
            return Response("Success", "NO ERROR", recordName + " " + Stored.Count + " stored for station " + (string)record.Attribute("stationId"));
        }

        private static XElement Found(string servlet, IEnumerable<XElement> matches)
        {
            List<XElement> found = matches.ToList();
            XElement reply = Response("Success", found.Count > 0 ? "NO ERROR" : "NO DATA", found.Count + " found by " + servlet);
            reply.Add(found);
            return reply;
        }

        private static XElement Response(string type, string code, string message)
        {
            return new XElement("Response", new XAttribute("type", type), new XAttribute("code", code), new XAttribute("message", message));
        }
    }
}
