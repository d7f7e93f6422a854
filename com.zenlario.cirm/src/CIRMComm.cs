/*
 * Exchanges XML messages over HTTP POST for one station, building each request with LINQ to XML
 * and reading each reply back into plain objects. Every public method builds its own request,
 * passes the serialized text to Post, and hands the parsed reply to CheckResponse, which throws on
 * error replies. Authenticate stores the session id that Post then sends as a JSESSIONID cookie,
 * and the address and station id fields feed every call. The Get methods copy attributes of one
 * element name into objects, using empty strings and zeros for missing ones. The Send methods post
 * one record and return nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Net;
using System.Globalization;

namespace com.zenlario.cirm
{
    /// <summary>
    /// CIRMComm
    /// </summary>
    public class CIRMComm
    {
        /// <summary>
        /// When set, Post writes each outgoing message and each parsed reply to the console.
        /// Neither the constructors nor the public methods take a value for it.
        /// </summary>
        private bool debug;
        /// <summary>
        /// Rebuilt from address at the start of every Post. Post also takes the host and path of
        /// the session cookie from it, so it always matches the address used for the current
        /// request.
        /// </summary>
        private Uri baseUri;
        /// <summary>
        /// Base address of the service, which must parse as an absolute URI. Each endpoint name
        /// such as "/CutJobs" is joined to its AbsoluteUri text as a plain string. If the address
        /// ends with a slash, the joined text holds two slashes before the endpoint name. Uri gives
        /// an address with only a scheme and host a trailing slash, so that case doubles the slash
        /// as well.
        /// </summary>
        public String address = "";
        /// <summary>
        /// Sent as the stationId attribute on the job requests, the test request and every stored
        /// record. MaterialsRequest and ProfilesRequest leave it out. Authenticate refuses an empty
        /// value, but every other method sends whatever the field holds.
        /// </summary>
        public String stationId = "";
        /// <summary>
        /// The 'T' is copied literally, "fff" gives milliseconds, and "zzz" gives the local UTC
        /// offset. For example, 14:05:09.250 local time at UTC+2 is written as "14:05:09.250+02:00"
        /// after the date part. A DateTime of kind Utc is still written with the machine's local
        /// offset by "zzz".
        /// </summary>
        private String dateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fffzzz";
        /// <summary>
        /// Holds the session id from the last VALID login, and Post sends it as the JSESSIONID
        /// cookie value. It starts empty, so any request made before Authenticate carries a cookie
        /// with an empty value.
        /// </summary>
        private String sessionId = "";
        /// <summary>
        /// Every request declares this namespace so that noNamespaceSchemaLocation can carry the
        /// xsi prefix. The schema URLs are only written into the message; nothing here fetches
        /// them.
        /// </summary>
        private XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Leaves address and stationId empty. Both must be set through the public fields before
        /// Authenticate will send anything, and before Post can build a URI.
        /// </summary>
        public CIRMComm()
        {
        }

        /// <summary>
        /// Stores both values without checking them. Authenticate checks them for empty, and Post
        /// later checks the address by parsing it as a URI.
        /// </summary>
        public CIRMComm(String address, String stationId)
        {
            this.address = address;
            this.stationId = stationId;
        }

        /// <summary>
        /// Logs this station in and keeps the returned session id for every later request. The
        /// password is placed as plain text in an XML attribute of the request body.
        /// </summary>
        public void Authenticate(String password)
        {
            // The request is built before the empty checks below run. A null password or a null
            // stationId therefore throws ArgumentNullException from XAttribute on this statement,
            // before either check is reached.
            XElement message = new XElement("AuthenticateRequest", "",
                new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/AuthenticateRequest.xsd"),
                new XAttribute("stationId", stationId),
                new XAttribute("password", password));

            // These checks run before any network call. An empty station id or address throws
            // here, so no request is sent. A null value is not caught by these comparisons.
            if (stationId == "") { throw new CIRMCommException("Error: StationId is null."); }
            if (address == "") { throw new CIRMCommException("Error: Address is null."); }
            // Unlike the other requests, this one is sent without an XML declaration object. The
            // posted text is the same form of element string.
            XDocument response = Post("/Authenticate", message.ToString());

            // A reply whose root is neither Response nor AuthenticateResponse passes this check
            // unchanged. If such a reply lacks the code or sessionId attribute, the lines below
            // fail with NullReferenceException instead of CIRMCommException.
            CheckResponse(response);
            // CheckResponse already throws for every AuthenticateResponse code other than VALID.
            // This line therefore guards replies whose root has another name.
            if (response.Root.Attribute("code").Value != "VALID") { throw new CIRMCommException(response.Root.Attribute("message").Value); }
            // The session id is replaced only after a VALID reply. A failed login leaves any
            // earlier session id in place.
            sessionId = response.Root.Attribute("sessionId").Value;
        }

        /// <summary>
        /// Fetches cut jobs for this station. A null jobId leaves the jobId attribute out, so the
        /// request is filtered only by station and by "complete" set to false.
        /// </summary>
        public CutJob[] GetCutJobs(String jobId)
        {
            // The empty-string content makes the root serialize as an open and close tag pair
            // instead of a self-closing tag. Attributes added later still go on this root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("CutJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/CutJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null is tested, so an empty string is still sent as jobId="". LINQ to XML
            // writes attributes in the order they were added, so jobId comes after complete in the
            // posted text.
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // XDocument.ToString leaves out the XML declaration and indents the output, so the
            // posted text starts at the root element. Post then encodes it as UTF-8 bytes.
            return GetCutJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// The date range is sent as two formatted attributes. Their order and validity are not
        /// checked here.
        /// </summary>
        public CutJob[] GetCutJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // This form never adds a jobId. The two formatted bounds and complete="false" are the
            // only filters besides the station. A Local, Utc or Unspecified DateTime is formatted
            // without any conversion, so the caller must pass the clock times it means.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("CutJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/CutJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // Shares the reply handling with GetCutJobs, so both forms return arrays built by the
            // same field mapping.
            return GetCutJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Shared by both cut-job requests. It posts, checks the reply, and maps every CutJob
        /// element found at any depth to a CutJob. An empty reply yields an empty array, not null.
        /// </summary>
        private CutJob[] GetCutJobsHandler(String message)
        {
            // Post throws WebException for transport or HTTP status failures and XmlException for
            // a body that is not XML. Neither is caught here, so such a failure yields no array at
            // all rather than a partial one.
            XDocument response = Post("/CutJobs", message);
            // The returned document is not used. Only the exceptions matter, and a success reply
            // falls through to the element search below.
            CheckResponse(response);
            // The name match is exact and has no namespace. A CutJob element placed in an XML
            // namespace is not found, and the call returns an empty array.
            IEnumerable<XElement> cutJobsE = response.Descendants("CutJob");
            // The array is sized from the same query the loop walks, so the indexes line up. Each
            // ElementAt call walks the sequence again from the start.
            CutJob[] cutJobs = new CutJob[cutJobsE.Count()];
            // Count is computed again on each pass. Nothing inside the loop changes the reply, so
            // the bound stays equal to the array length.
            for (int i = 0; i < cutJobsE.Count(); i++)
            {
                // A fresh object is made per element. Any CutJob field this loop never assigns
                // keeps whatever default the CutJob type gives it.
                CutJob cutJob = new CutJob();
                // Count fields go through double first so that values such as "3.0" are accepted.
                // Convert.ToInt32 rounds half to even, so "2.5" becomes 2 and "3.5" becomes 4.
                // The double is parsed with en-US rules, as the measurements are. A missing attribute
                // becomes 0, and a present but unparsable one throws.
                if (cutJobsE.ElementAt(i).Attribute("bends") == null) { cutJob.bends = 0; } else { cutJob.bends = Convert.ToInt32(Convert.ToDouble(cutJobsE.ElementAt(i).Attribute("bends").Value, new CultureInfo("en-US").NumberFormat)); }
                // Missing text attributes become the empty string, never null. Callers cannot tell
                // a missing attribute from an empty one.
                if (cutJobsE.ElementAt(i).Attribute("coatingName") == null) { cutJob.coatingName = ""; } else { cutJob.coatingName = cutJobsE.ElementAt(i).Attribute("coatingName").Value; }
                // Text values are copied as received. LINQ to XML has already turned character
                // references such as &amp; back into the characters they stand for.
                if (cutJobsE.ElementAt(i).Attribute("colorName") == null) { cutJob.colorName = ""; } else { cutJob.colorName = cutJobsE.ElementAt(i).Attribute("colorName").Value; }
                // Measurements are parsed with en-US rules, so "." is the decimal point whatever
                // the machine culture is. "12.5" becomes 12.5. A missing attribute becomes 0.
                if (cutJobsE.ElementAt(i).Attribute("cutLength") == null) { cutJob.cutLength = 0; } else { cutJob.cutLength = double.Parse(cutJobsE.ElementAt(i).Attribute("cutLength").Value, new CultureInfo("en-US").NumberFormat); }
                // finishSideUp stays as text and is not turned into a bool. "true", "True" and "1"
                // therefore remain distinct values for callers.
                if (cutJobsE.ElementAt(i).Attribute("finishName") == null) { cutJob.finishName = ""; } else { cutJob.finishName = cutJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (cutJobsE.ElementAt(i).Attribute("finishSideUp") == null) { cutJob.finishSideUp = ""; } else { cutJob.finishSideUp = cutJobsE.ElementAt(i).Attribute("finishSideUp").Value; }
                // gauge is kept as text even when it looks numeric. A value such as "26" is not
                // converted, unlike thickness below.
                if (cutJobsE.ElementAt(i).Attribute("gauge") == null) { cutJob.gauge = ""; } else { cutJob.gauge = cutJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (cutJobsE.ElementAt(i).Attribute("hardnessName") == null) { cutJob.hardnessName = ""; } else { cutJob.hardnessName = cutJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (cutJobsE.ElementAt(i).Attribute("hems") == null) { cutJob.hems = 0; } else { cutJob.hems = Convert.ToInt32(Convert.ToDouble(cutJobsE.ElementAt(i).Attribute("hems").Value, new CultureInfo("en-US").NumberFormat)); }
                if (cutJobsE.ElementAt(i).Attribute("jobId") == null) { cutJob.jobId = ""; } else { cutJob.jobId = cutJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (cutJobsE.ElementAt(i).Attribute("jobName") == null) { cutJob.jobName = ""; } else { cutJob.jobName = cutJobsE.ElementAt(i).Attribute("jobName").Value; }
                if (cutJobsE.ElementAt(i).Attribute("label") == null) { cutJob.label = ""; } else { cutJob.label = cutJobsE.ElementAt(i).Attribute("label").Value; }
                // double.Parse with only a format provider allows a sign, an exponent and
                // thousands separators. Under en-US, "1,250.5" reads as 1250.5. A comma-decimal
                // value such as "12,5" reads as 125, because the comma is taken as a group
                // separator.
                if (cutJobsE.ElementAt(i).Attribute("length") == null) { cutJob.length = 0; } else { cutJob.length = double.Parse(cutJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                // Ids are opaque strings here. No trimming or case folding is applied, so leading
                // or trailing spaces in the attribute stay in the value.
                if (cutJobsE.ElementAt(i).Attribute("materialId") == null) { cutJob.materialId = ""; } else { cutJob.materialId = cutJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (cutJobsE.ElementAt(i).Attribute("materialName") == null) { cutJob.materialName = ""; } else { cutJob.materialName = cutJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (cutJobsE.ElementAt(i).Attribute("metalName") == null) { cutJob.metalName = ""; } else { cutJob.metalName = cutJobsE.ElementAt(i).Attribute("metalName").Value; }
                if (cutJobsE.ElementAt(i).Attribute("pitch") == null) { cutJob.pitch = ""; } else { cutJob.pitch = cutJobsE.ElementAt(i).Attribute("pitch").Value; }
                if (cutJobsE.ElementAt(i).Attribute("preHemmed") == null) { cutJob.preHemmed = ""; } else { cutJob.preHemmed = cutJobsE.ElementAt(i).Attribute("preHemmed").Value; }
                if (cutJobsE.ElementAt(i).Attribute("profileId") == null) { cutJob.profileId = ""; } else { cutJob.profileId = cutJobsE.ElementAt(i).Attribute("profileId").Value; }
                if (cutJobsE.ElementAt(i).Attribute("profileName") == null) { cutJob.profileName = ""; } else { cutJob.profileName = cutJobsE.ElementAt(i).Attribute("profileName").Value; }
                // Because the count goes through double first, "1e3" is accepted and becomes 1000.
                // A value outside the Int32 range throws OverflowException from Convert.ToInt32.
                if (cutJobsE.ElementAt(i).Attribute("quantity") == null) { cutJob.quantity = 0; } else { cutJob.quantity = Convert.ToInt32(Convert.ToDouble(cutJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                // scrap is kept as raw text, so a caller that wants a number must parse it itself.
                if (cutJobsE.ElementAt(i).Attribute("scrap") == null) { cutJob.scrap = ""; } else { cutJob.scrap = cutJobsE.ElementAt(i).Attribute("scrap").Value; }
                // thickness gets the same en-US parse as length. A missing attribute gives 0,
                // which cannot be told apart from an explicit "0".
                if (cutJobsE.ElementAt(i).Attribute("thickness") == null) { cutJob.thickness = 0; } else { cutJob.thickness = double.Parse(cutJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (cutJobsE.ElementAt(i).Attribute("width") == null) { cutJob.width = 0; } else { cutJob.width = double.Parse(cutJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (cutJobsE.ElementAt(i).Attribute("workId") == null) { cutJob.workId = ""; } else { cutJob.workId = cutJobsE.ElementAt(i).Attribute("workId").Value; }
                if (cutJobsE.ElementAt(i).Attribute("workName") == null) { cutJob.workName = ""; } else { cutJob.workName = cutJobsE.ElementAt(i).Attribute("workName").Value; }
                // Each object is stored at the same index as its element, so the array keeps the
                // reply's document order.
                cutJobs[i] = cutJob;
            }
            // If the reply holds no CutJob elements, this is a zero-length array. That includes a
            // success reply with no job content.
            return cutJobs;
        }

        /// <summary>
        /// Mirrors GetCutJobs for fold jobs. A null jobId drops the filter, leaving only stationId
        /// and complete="false" on the request.
        /// </summary>
        public FoldJob[] GetFoldJobs(String jobId)
        {
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("FoldJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/FoldJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null omits the attribute. An empty string is sent as an empty jobId filter.
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // The serialized root carries no XML declaration, the same as in the cut-job requests.
            return GetFoldJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Sends the two bounds formatted with dateTimeFormat, and never adds a jobId.
        /// </summary>
        public FoldJob[] GetFoldJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // The bounds are written as given. Nothing checks that the begin comes before the end.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("FoldJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/FoldJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // Both fold-job forms end in the same handler, so their results map identically.
            return GetFoldJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Same mapping as for cut jobs, over FoldJob elements posted to /FoldJobs. Fold jobs have
        /// no cutLength or scrap.
        /// </summary>
        private FoldJob[] GetFoldJobsHandler(String message)
        {
            // Posted to /FoldJobs. Transport, HTTP and parse failures propagate to the caller
            // uncaught.
            XDocument response = Post("/FoldJobs", message);
            CheckResponse(response);
            // Only FoldJob elements are collected. Any other element names in the reply are
            // ignored.
            IEnumerable<XElement> foldJobsE = response.Descendants("FoldJob");
            // Sized by the same lazy query the loop walks, so each index has one matching element.
            FoldJob[] foldJobs = new FoldJob[foldJobsE.Count()];
            // The bound is computed again each pass, as in the cut-job handler. The reply is not
            // modified inside the loop.
            for (int i = 0; i < foldJobsE.Count(); i++)
            {
                // FoldJob has no cutLength or scrap in this mapping. Any such attributes in the
                // reply are not read.
                FoldJob foldJob = new FoldJob();
                // This is the same double-then-round conversion as for cut jobs, so "4.0" gives 4
                // and "2.5" gives 2. A change to one handler's parsing should be repeated in the
                // others to keep them consistent.
                if (foldJobsE.ElementAt(i).Attribute("bends") == null) { foldJob.bends = 0; } else { foldJob.bends = Convert.ToInt32(Convert.ToDouble(foldJobsE.ElementAt(i).Attribute("bends").Value, new CultureInfo("en-US").NumberFormat)); }
                if (foldJobsE.ElementAt(i).Attribute("coatingName") == null) { foldJob.coatingName = ""; } else { foldJob.coatingName = foldJobsE.ElementAt(i).Attribute("coatingName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("colorName") == null) { foldJob.colorName = ""; } else { foldJob.colorName = foldJobsE.ElementAt(i).Attribute("colorName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("finishName") == null) { foldJob.finishName = ""; } else { foldJob.finishName = foldJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("finishSideUp") == null) { foldJob.finishSideUp = ""; } else { foldJob.finishSideUp = foldJobsE.ElementAt(i).Attribute("finishSideUp").Value; }
                if (foldJobsE.ElementAt(i).Attribute("gauge") == null) { foldJob.gauge = ""; } else { foldJob.gauge = foldJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (foldJobsE.ElementAt(i).Attribute("hardnessName") == null) { foldJob.hardnessName = ""; } else { foldJob.hardnessName = foldJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("hems") == null) { foldJob.hems = 0; } else { foldJob.hems = Convert.ToInt32(Convert.ToDouble(foldJobsE.ElementAt(i).Attribute("hems").Value, new CultureInfo("en-US").NumberFormat)); }
                // A missing jobId becomes the empty string, so two jobs without ids cannot be told
                // apart by this field.
                if (foldJobsE.ElementAt(i).Attribute("jobId") == null) { foldJob.jobId = ""; } else { foldJob.jobId = foldJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (foldJobsE.ElementAt(i).Attribute("jobName") == null) { foldJob.jobName = ""; } else { foldJob.jobName = foldJobsE.ElementAt(i).Attribute("jobName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("label") == null) { foldJob.label = ""; } else { foldJob.label = foldJobsE.ElementAt(i).Attribute("label").Value; }
                // The en-US parse means "." is always the decimal point. "12,5" is read as 125,
                // because the comma counts as a thousands separator.
                if (foldJobsE.ElementAt(i).Attribute("length") == null) { foldJob.length = 0; } else { foldJob.length = double.Parse(foldJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                if (foldJobsE.ElementAt(i).Attribute("materialId") == null) { foldJob.materialId = ""; } else { foldJob.materialId = foldJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (foldJobsE.ElementAt(i).Attribute("materialName") == null) { foldJob.materialName = ""; } else { foldJob.materialName = foldJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("metalName") == null) { foldJob.metalName = ""; } else { foldJob.metalName = foldJobsE.ElementAt(i).Attribute("metalName").Value; }
                if (foldJobsE.ElementAt(i).Attribute("pitch") == null) { foldJob.pitch = ""; } else { foldJob.pitch = foldJobsE.ElementAt(i).Attribute("pitch").Value; }
                if (foldJobsE.ElementAt(i).Attribute("preHemmed") == null) { foldJob.preHemmed = ""; } else { foldJob.preHemmed = foldJobsE.ElementAt(i).Attribute("preHemmed").Value; }
                if (foldJobsE.ElementAt(i).Attribute("profileId") == null) { foldJob.profileId = ""; } else { foldJob.profileId = foldJobsE.ElementAt(i).Attribute("profileId").Value; }
                if (foldJobsE.ElementAt(i).Attribute("profileName") == null) { foldJob.profileName = ""; } else { foldJob.profileName = foldJobsE.ElementAt(i).Attribute("profileName").Value; }
                // A quantity of "1e3" becomes 1000 through the double step. A value past the Int32
                // range throws OverflowException.
                if (foldJobsE.ElementAt(i).Attribute("quantity") == null) { foldJob.quantity = 0; } else { foldJob.quantity = Convert.ToInt32(Convert.ToDouble(foldJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                if (foldJobsE.ElementAt(i).Attribute("thickness") == null) { foldJob.thickness = 0; } else { foldJob.thickness = double.Parse(foldJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (foldJobsE.ElementAt(i).Attribute("width") == null) { foldJob.width = 0; } else { foldJob.width = double.Parse(foldJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (foldJobsE.ElementAt(i).Attribute("workId") == null) { foldJob.workId = ""; } else { foldJob.workId = foldJobsE.ElementAt(i).Attribute("workId").Value; }
                if (foldJobsE.ElementAt(i).Attribute("workName") == null) { foldJob.workName = ""; } else { foldJob.workName = foldJobsE.ElementAt(i).Attribute("workName").Value; }
                // Stored in document order at the matching index.
                foldJobs[i] = foldJob;
            }
            // A zero-length array when the reply holds no FoldJob elements.
            return foldJobs;
        }

        /// <summary>
        /// Fetches materials. A null materialId leaves the attribute out. This request carries no
        /// stationId.
        /// </summary>
        public Material[] GetMaterials(String materialId)
        {
            // Unlike the job requests, this one sends no complete flag. With a null materialId the
            // root carries only its namespace and schema attributes.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("MaterialsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/MaterialsRequest.xsd")));
            // Only null omits the filter. An empty string is still sent as materialId="".
            if (materialId != null) { xdoc.Root.Add(new XAttribute("materialId", materialId)); }
            // Materials are handled inline in this method: post, check, then map the Material
            // elements, with no shared handler.
            XDocument response = Post("/Materials", xdoc.ToString());
            // The returned document is discarded here as well, so only the exceptions from the
            // check have any effect.
            CheckResponse(response);
            // Material elements are matched at any depth. A Material nested inside another
            // Material becomes a separate entry.
            IEnumerable<XElement> materialsE = response.Descendants("Material");
            // The array length comes from the same query the loop walks, so indexes line up.
            Material[] materials = new Material[materialsE.Count()];
            // The bound is computed again each pass, and the reply is not changed in the loop.
            for (int i = 0; i < materialsE.Count(); i++)
            {
                // Any Material field not assigned below keeps the type's own default.
                Material material = new Material();
                // Materials carry ids alongside names for coating, color, finish, hardness and
                // metal. The job types read only the names.
                if (materialsE.ElementAt(i).Attribute("coatingId") == null) { material.coatingId = ""; } else { material.coatingId = materialsE.ElementAt(i).Attribute("coatingId").Value; }
                if (materialsE.ElementAt(i).Attribute("coatingName") == null) { material.coatingName = ""; } else { material.coatingName = materialsE.ElementAt(i).Attribute("coatingName").Value; }
                if (materialsE.ElementAt(i).Attribute("colorId") == null) { material.colorId = ""; } else { material.colorId = materialsE.ElementAt(i).Attribute("colorId").Value; }
                if (materialsE.ElementAt(i).Attribute("colorName") == null) { material.colorName = ""; } else { material.colorName = materialsE.ElementAt(i).Attribute("colorName").Value; }
                if (materialsE.ElementAt(i).Attribute("finishId") == null) { material.finishId = ""; } else { material.finishId = materialsE.ElementAt(i).Attribute("finishId").Value; }
                if (materialsE.ElementAt(i).Attribute("finishName") == null) { material.finishName = ""; } else { material.finishName = materialsE.ElementAt(i).Attribute("finishName").Value; }
                // gauge stays as text, as in the job mappings.
                if (materialsE.ElementAt(i).Attribute("gauge") == null) { material.gauge = ""; } else { material.gauge = materialsE.ElementAt(i).Attribute("gauge").Value; }
                if (materialsE.ElementAt(i).Attribute("hardnessId") == null) { material.hardnessId = ""; } else { material.hardnessId = materialsE.ElementAt(i).Attribute("hardnessId").Value; }
                if (materialsE.ElementAt(i).Attribute("hardnessName") == null) { material.hardnessName = ""; } else { material.hardnessName = materialsE.ElementAt(i).Attribute("hardnessName").Value; }
                // A missing materialId becomes the empty string. Callers that index materials by
                // id may therefore see several entries under the same empty key.
                if (materialsE.ElementAt(i).Attribute("materialId") == null) { material.materialId = ""; } else { material.materialId = materialsE.ElementAt(i).Attribute("materialId").Value; }
                if (materialsE.ElementAt(i).Attribute("materialName") == null) { material.materialName = ""; } else { material.materialName = materialsE.ElementAt(i).Attribute("materialName").Value; }
                if (materialsE.ElementAt(i).Attribute("metalId") == null) { material.metalId = ""; } else { material.metalId = materialsE.ElementAt(i).Attribute("metalId").Value; }
                if (materialsE.ElementAt(i).Attribute("metalName") == null) { material.metalName = ""; } else { material.metalName = materialsE.ElementAt(i).Attribute("metalName").Value; }
                // Thickness is the only numeric material field. All the id and name fields stay as
                // strings.
                if (materialsE.ElementAt(i).Attribute("thickness") == null) { material.thickness = 0; } else { material.thickness = double.Parse(materialsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                // Stored in document order at the matching index.
                materials[i] = material;
            }
            // A zero-length array when the reply holds no Material elements.
            return materials;
        }

        /// <summary>
        /// Fetches profiles. A null profileId leaves the attribute out. This request carries no
        /// stationId.
        /// </summary>
        public Profile[] GetProfiles(String profileId)
        {
            // This request carries neither stationId nor a complete flag, only the optional
            // profileId.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ProfilesRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ProfilesRequest.xsd")));
            // Only null omits the filter. An empty string is sent as profileId="".
            if (profileId != null) { xdoc.Root.Add(new XAttribute("profileId", profileId)); }
            // Posted to /Profiles. Transport and parse errors propagate uncaught.
            XDocument response = Post("/Profiles", xdoc.ToString());
            CheckResponse(response);
            // Profile elements are matched at any depth. A Profile nested in another Profile
            // becomes its own entry, and its Geometry is also found from the outer one.
            IEnumerable<XElement> profilesE = response.Descendants("Profile");
            // Sized from the same query the loop walks.
            Profile[] profiles = new Profile[profilesE.Count()];
            for (int i = 0; i < profilesE.Count(); i++)
            {
                Profile profile = new Profile();
                // Counts use the double-then-round conversion: "3.0" gives 3 and "2.5" gives 2. A
                // value outside the Int32 range throws OverflowException.
                if (profilesE.ElementAt(i).Attribute("bends") == null) { profile.bends = 0; } else { profile.bends = Convert.ToInt32(Convert.ToDouble(profilesE.ElementAt(i).Attribute("bends").Value, new CultureInfo("en-US").NumberFormat)); }
                if (profilesE.ElementAt(i).Attribute("finishSideUp") == null) { profile.finishSideUp = ""; } else { profile.finishSideUp = profilesE.ElementAt(i).Attribute("finishSideUp").Value; }
                if (profilesE.ElementAt(i).Attribute("hems") == null) { profile.hems = 0; } else { profile.hems = Convert.ToInt32(Convert.ToDouble(profilesE.ElementAt(i).Attribute("hems").Value, new CultureInfo("en-US").NumberFormat)); }
                // preHemmed stays as text and is not turned into a bool.
                if (profilesE.ElementAt(i).Attribute("preHemmed") == null) { profile.preHemmed = ""; } else { profile.preHemmed = profilesE.ElementAt(i).Attribute("preHemmed").Value; }
                // A missing profileId becomes the empty string.
                if (profilesE.ElementAt(i).Attribute("profileId") == null) { profile.profileId = ""; } else { profile.profileId = profilesE.ElementAt(i).Attribute("profileId").Value; }
                if (profilesE.ElementAt(i).Attribute("profileName") == null) { profile.profileName = ""; } else { profile.profileName = profilesE.ElementAt(i).Attribute("profileName").Value; }
                // Drop sizes use the same en-US parsing as the other measurements.
                if (profilesE.ElementAt(i).Attribute("dropHeight") == null) { profile.dropHeight = 0; } else { profile.dropHeight = double.Parse(profilesE.ElementAt(i).Attribute("dropHeight").Value, new CultureInfo("en-US").NumberFormat); }
                // A missing dropWidth gives 0, the same value as an explicit "0".
                if (profilesE.ElementAt(i).Attribute("dropWidth") == null) { profile.dropWidth = 0; } else { profile.dropWidth = double.Parse(profilesE.ElementAt(i).Attribute("dropWidth").Value, new CultureInfo("en-US").NumberFormat); }
                // Only the first Geometry element under the profile is kept. It is stored as
                // serialized XML text, including the Geometry tag itself. Without one, geometry
                // keeps whatever value Profile gives it by default.
                XElement geometry = profilesE.ElementAt(i).Descendants("Geometry").Select(s => s).FirstOrDefault();
                // Descendants searches the whole subtree, so a Geometry inside a deeper child also
                // counts if it comes first. The stored text comes from XElement.ToString, which
                // indents it and adds namespace declarations that are in scope.
                if (geometry != null) { profile.geometry = geometry.ToString(); }
                // Stored in document order at the matching index.
                profiles[i] = profile;
            }
            // A zero-length array when the reply holds no Profile elements.
            return profiles;
        }

        /// <summary>
        /// Fetches roll jobs by job id. Null leaves the jobId attribute out.
        /// </summary>
        public RollJob[] GetRollJobs(String jobId)
        {
            // The three roll-job requests share one root name and one handler. They differ only in
            // which filter attribute they add.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RollJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/RollJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null omits the filter. An empty string is still sent as jobId="".
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // The serialized root carries no XML declaration.
            return GetRollJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// The same request with bundleId in place of jobId. Null leaves the filter out.
        /// </summary>
        public RollJob[] GetRollJobsByBundle(String bundleId)
        {
            // This form never adds a jobId, so the bundle is the only extra filter.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RollJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/RollJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // An empty string is sent as bundleId=""; only null leaves the attribute out.
            if (bundleId != null) { xdoc.Root.Add(new XAttribute("bundleId", bundleId)); }
            // Uses the same handler as the other two roll-job forms.
            return GetRollJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Sends the two bounds formatted with dateTimeFormat, and neither a jobId nor a bundleId.
        /// </summary>
        public RollJob[] GetRollJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // The bounds are not checked for order or kind before they are formatted.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RollJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/RollJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // All three roll-job forms return arrays built by the same mapping.
            return GetRollJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Roll jobs add bundleId, bundleLabel, bundleName and notes to the common job fields.
        /// </summary>
        private RollJob[] GetRollJobsHandler(String message)
        {
            // Posted to /RollJobs. Failures in Post propagate uncaught.
            XDocument response = Post("/RollJobs", message);
            CheckResponse(response);
            // Only RollJob elements are collected, at any depth and in document order.
            IEnumerable<XElement> rollJobsE = response.Descendants("RollJob");
            // Sized from the same query the loop walks, so indexes line up.
            RollJob[] rollJobs = new RollJob[rollJobsE.Count()];
            // The bound is computed again each pass. The reply does not change inside the loop.
            for (int i = 0; i < rollJobsE.Count(); i++)
            {
                // Any RollJob field not assigned below keeps the type's own default.
                RollJob rollJob = new RollJob();
                // "2.0" gives 2 and "2.5" gives 2 through the double-then-round conversion.
                if (rollJobsE.ElementAt(i).Attribute("bends") == null) { rollJob.bends = 0; } else { rollJob.bends = Convert.ToInt32(Convert.ToDouble(rollJobsE.ElementAt(i).Attribute("bends").Value, new CultureInfo("en-US").NumberFormat)); }
                // A missing bundleId becomes the empty string. Jobs outside any bundle therefore
                // all share that value.
                if (rollJobsE.ElementAt(i).Attribute("bundleId") == null) { rollJob.bundleId = ""; } else { rollJob.bundleId = rollJobsE.ElementAt(i).Attribute("bundleId").Value; }
                if (rollJobsE.ElementAt(i).Attribute("bundleLabel") == null) { rollJob.bundleLabel = ""; } else { rollJob.bundleLabel = rollJobsE.ElementAt(i).Attribute("bundleLabel").Value; }
                if (rollJobsE.ElementAt(i).Attribute("bundleName") == null) { rollJob.bundleName = ""; } else { rollJob.bundleName = rollJobsE.ElementAt(i).Attribute("bundleName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("coatingName") == null) { rollJob.coatingName = ""; } else { rollJob.coatingName = rollJobsE.ElementAt(i).Attribute("coatingName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("colorName") == null) { rollJob.colorName = ""; } else { rollJob.colorName = rollJobsE.ElementAt(i).Attribute("colorName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("finishName") == null) { rollJob.finishName = ""; } else { rollJob.finishName = rollJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("finishSideUp") == null) { rollJob.finishSideUp = ""; } else { rollJob.finishSideUp = rollJobsE.ElementAt(i).Attribute("finishSideUp").Value; }
                if (rollJobsE.ElementAt(i).Attribute("gauge") == null) { rollJob.gauge = ""; } else { rollJob.gauge = rollJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (rollJobsE.ElementAt(i).Attribute("hardnessName") == null) { rollJob.hardnessName = ""; } else { rollJob.hardnessName = rollJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("hems") == null) { rollJob.hems = 0; } else { rollJob.hems = Convert.ToInt32(Convert.ToDouble(rollJobsE.ElementAt(i).Attribute("hems").Value, new CultureInfo("en-US").NumberFormat)); }
                if (rollJobsE.ElementAt(i).Attribute("jobId") == null) { rollJob.jobId = ""; } else { rollJob.jobId = rollJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (rollJobsE.ElementAt(i).Attribute("jobName") == null) { rollJob.jobName = ""; } else { rollJob.jobName = rollJobsE.ElementAt(i).Attribute("jobName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("label") == null) { rollJob.label = ""; } else { rollJob.label = rollJobsE.ElementAt(i).Attribute("label").Value; }
                // The en-US parse makes "." the decimal point, so "1,250.5" reads as 1250.5.
                if (rollJobsE.ElementAt(i).Attribute("length") == null) { rollJob.length = 0; } else { rollJob.length = double.Parse(rollJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                if (rollJobsE.ElementAt(i).Attribute("materialId") == null) { rollJob.materialId = ""; } else { rollJob.materialId = rollJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (rollJobsE.ElementAt(i).Attribute("materialName") == null) { rollJob.materialName = ""; } else { rollJob.materialName = rollJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (rollJobsE.ElementAt(i).Attribute("metalName") == null) { rollJob.metalName = ""; } else { rollJob.metalName = rollJobsE.ElementAt(i).Attribute("metalName").Value; }
                // Because notes is an attribute, the XML parser has already turned literal line
                // breaks in its value into spaces. Only character references such as &#10; survive
                // as line breaks.
                if (rollJobsE.ElementAt(i).Attribute("notes") == null) { rollJob.notes = ""; } else { rollJob.notes = rollJobsE.ElementAt(i).Attribute("notes").Value; }
                if (rollJobsE.ElementAt(i).Attribute("pitch") == null) { rollJob.pitch = ""; } else { rollJob.pitch = rollJobsE.ElementAt(i).Attribute("pitch").Value; }
                if (rollJobsE.ElementAt(i).Attribute("preHemmed") == null) { rollJob.preHemmed = ""; } else { rollJob.preHemmed = rollJobsE.ElementAt(i).Attribute("preHemmed").Value; }
                if (rollJobsE.ElementAt(i).Attribute("profileId") == null) { rollJob.profileId = ""; } else { rollJob.profileId = rollJobsE.ElementAt(i).Attribute("profileId").Value; }
                if (rollJobsE.ElementAt(i).Attribute("profileName") == null) { rollJob.profileName = ""; } else { rollJob.profileName = rollJobsE.ElementAt(i).Attribute("profileName").Value; }
                // A quantity past the Int32 range throws OverflowException after the double parse
                // succeeds.
                if (rollJobsE.ElementAt(i).Attribute("quantity") == null) { rollJob.quantity = 0; } else { rollJob.quantity = Convert.ToInt32(Convert.ToDouble(rollJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                if (rollJobsE.ElementAt(i).Attribute("thickness") == null) { rollJob.thickness = 0; } else { rollJob.thickness = double.Parse(rollJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (rollJobsE.ElementAt(i).Attribute("width") == null) { rollJob.width = 0; } else { rollJob.width = double.Parse(rollJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (rollJobsE.ElementAt(i).Attribute("workId") == null) { rollJob.workId = ""; } else { rollJob.workId = rollJobsE.ElementAt(i).Attribute("workId").Value; }
                if (rollJobsE.ElementAt(i).Attribute("workName") == null) { rollJob.workName = ""; } else { rollJob.workName = rollJobsE.ElementAt(i).Attribute("workName").Value; }
                // Stored in document order at the matching index.
                rollJobs[i] = rollJob;
            }
            // A zero-length array when the reply holds no RollJob elements.
            return rollJobs;
        }

        /// <summary>
        /// Fetches shear jobs by job id. Null leaves the jobId attribute out.
        /// </summary>
        public ShearJob[] GetShearJobs(String jobId)
        {
            // Same request shape as the other job types, under the ShearJobsRequest root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ShearJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ShearJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null omits the filter. An empty string is sent as jobId="".
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // The serialized root carries no XML declaration.
            return GetShearJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Sends the two bounds formatted with dateTimeFormat, and never adds a jobId.
        /// </summary>
        public ShearJob[] GetShearJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // The bounds are not checked for order or kind.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ShearJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ShearJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // Both shear-job forms share one handler and return identically mapped arrays.
            return GetShearJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Shear jobs carry a list of nested Shear elements as well as the job fields.
        /// </summary>
        private ShearJob[] GetShearJobsHandler(String message)
        {
            // Posted to /ShearJobs. Failures in Post propagate uncaught.
            XDocument response = Post("/ShearJobs", message);
            CheckResponse(response);
            // Searching from the document matches ShearJob elements at any depth and in document
            // order.
            IEnumerable<XElement> shearJobsE = response.Descendants("ShearJob");
            // Sized from the same query the outer loop walks.
            ShearJob[] shearJobs = new ShearJob[shearJobsE.Count()];
            // The bound is computed again each pass, and the reply is not changed in the loop.
            for (int i = 0; i < shearJobsE.Count(); i++)
            {
                // At job level a shear job has no bends, hems, label or profile fields. Those are
                // read from each nested Shear below.
                ShearJob shearJob = new ShearJob();
                if (shearJobsE.ElementAt(i).Attribute("coatingName") == null) { shearJob.coatingName = ""; } else { shearJob.coatingName = shearJobsE.ElementAt(i).Attribute("coatingName").Value; }
                if (shearJobsE.ElementAt(i).Attribute("colorName") == null) { shearJob.colorName = ""; } else { shearJob.colorName = shearJobsE.ElementAt(i).Attribute("colorName").Value; }
                // cutBlankId is copied as text. A missing attribute gives the empty string.
                if (shearJobsE.ElementAt(i).Attribute("cutBlankId") == null) { shearJob.cutBlankId = ""; } else { shearJob.cutBlankId = shearJobsE.ElementAt(i).Attribute("cutBlankId").Value; }
                if (shearJobsE.ElementAt(i).Attribute("finishName") == null) { shearJob.finishName = ""; } else { shearJob.finishName = shearJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (shearJobsE.ElementAt(i).Attribute("gauge") == null) { shearJob.gauge = ""; } else { shearJob.gauge = shearJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (shearJobsE.ElementAt(i).Attribute("hardnessName") == null) { shearJob.hardnessName = ""; } else { shearJob.hardnessName = shearJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (shearJobsE.ElementAt(i).Attribute("jobId") == null) { shearJob.jobId = ""; } else { shearJob.jobId = shearJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (shearJobsE.ElementAt(i).Attribute("jobName") == null) { shearJob.jobName = ""; } else { shearJob.jobName = shearJobsE.ElementAt(i).Attribute("jobName").Value; }
                // The job-level length uses the en-US double parse, unlike the integer fields of
                // the nested shears.
                if (shearJobsE.ElementAt(i).Attribute("length") == null) { shearJob.length = 0; } else { shearJob.length = double.Parse(shearJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                if (shearJobsE.ElementAt(i).Attribute("materialId") == null) { shearJob.materialId = ""; } else { shearJob.materialId = shearJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (shearJobsE.ElementAt(i).Attribute("materialName") == null) { shearJob.materialName = ""; } else { shearJob.materialName = shearJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (shearJobsE.ElementAt(i).Attribute("metalName") == null) { shearJob.metalName = ""; } else { shearJob.metalName = shearJobsE.ElementAt(i).Attribute("metalName").Value; }
                // patternId is kept as text. A missing attribute gives the empty string.
                if (shearJobsE.ElementAt(i).Attribute("patternId") == null) { shearJob.patternId = ""; } else { shearJob.patternId = shearJobsE.ElementAt(i).Attribute("patternId").Value; }
                // The job-level quantity goes through double, so "5.0" is accepted here. The same
                // text would throw in a nested shear's integer fields.
                if (shearJobsE.ElementAt(i).Attribute("quantity") == null) { shearJob.quantity = 0; } else { shearJob.quantity = Convert.ToInt32(Convert.ToDouble(shearJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                if (shearJobsE.ElementAt(i).Attribute("thickness") == null) { shearJob.thickness = 0; } else { shearJob.thickness = double.Parse(shearJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (shearJobsE.ElementAt(i).Attribute("width") == null) { shearJob.width = 0; } else { shearJob.width = double.Parse(shearJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (shearJobsE.ElementAt(i).Attribute("workId") == null) { shearJob.workId = ""; } else { shearJob.workId = shearJobsE.ElementAt(i).Attribute("workId").Value; }
                if (shearJobsE.ElementAt(i).Attribute("workName") == null) { shearJob.workName = ""; } else { shearJob.workName = shearJobsE.ElementAt(i).Attribute("workName").Value; }

                // Descendants is taken from this job element only, so Shear elements of other jobs
                // are not mixed in.
                IEnumerable<XElement> shearsE = shearJobsE.ElementAt(i).Descendants("Shear");
                // Count is computed again each pass over this job's Shear elements. With no Shear
                // children the loop body never runs.
                for (int j = 0; j < shearsE.Count(); j++)
                {
                    // Any Shear field not assigned below keeps the type's own default.
                    Shear shear = new Shear();
                    // Unlike the job-level counts, these use Convert.ToInt32 on the string
                    // directly. "3" parses, but "3.0" throws FormatException.
                    if (shearsE.ElementAt(j).Attribute("bends") == null) { shear.bends = 0; } else { shear.bends = Convert.ToInt32(shearsE.ElementAt(j).Attribute("bends").Value); }
                    // finishSideUp stays as text, as at job level.
                    if (shearsE.ElementAt(j).Attribute("finishSideUp") == null) { shear.finishSideUp = ""; } else { shear.finishSideUp = shearsE.ElementAt(j).Attribute("finishSideUp").Value; }
                    // Convert.ToInt32 on a string uses the machine's current culture and allows a
                    // sign and surrounding white space. " 2 " gives 2 and "-1" gives -1, but "2.0"
                    // throws FormatException.
                    if (shearsE.ElementAt(j).Attribute("hems") == null) { shear.hems = 0; } else { shear.hems = Convert.ToInt32(shearsE.ElementAt(j).Attribute("hems").Value); }
                    // A missing label gives the empty string.
                    if (shearsE.ElementAt(j).Attribute("label") == null) { shear.label = ""; } else { shear.label = shearsE.ElementAt(j).Attribute("label").Value; }
                    // Shear lengths use the en-US double parse, unlike the integer fields beside
                    // them.
                    if (shearsE.ElementAt(j).Attribute("length") == null) { shear.length = 0; } else { shear.length = double.Parse(shearsE.ElementAt(j).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                    // pitch is kept as text.
                    if (shearsE.ElementAt(j).Attribute("pitch") == null) { shear.pitch = ""; } else { shear.pitch = shearsE.ElementAt(j).Attribute("pitch").Value; }
                    // Position uses the same direct integer parse, so it must be a whole number in
                    // the text.
                    if (shearsE.ElementAt(j).Attribute("position") == null) { shear.position = 0; } else { shear.position = Convert.ToInt32(shearsE.ElementAt(j).Attribute("position").Value); }
                    // preHemmed is kept as text and is not turned into a bool.
                    if (shearsE.ElementAt(j).Attribute("preHemmed") == null) { shear.preHemmed = ""; } else { shear.preHemmed = shearsE.ElementAt(j).Attribute("preHemmed").Value; }
                    if (shearsE.ElementAt(j).Attribute("profileId") == null) { shear.profileId = ""; } else { shear.profileId = shearsE.ElementAt(j).Attribute("profileId").Value; }
                    if (shearsE.ElementAt(j).Attribute("profileName") == null) { shear.profileName = ""; } else { shear.profileName = shearsE.ElementAt(j).Attribute("profileName").Value; }
                    // scrap stays as text for shears, as it does for cut jobs.
                    if (shearsE.ElementAt(j).Attribute("scrap") == null) { shear.scrap = ""; } else { shear.scrap = shearsE.ElementAt(j).Attribute("scrap").Value; }
                    // A missing width gives 0, the same as an explicit "0".
                    if (shearsE.ElementAt(j).Attribute("width") == null) { shear.width = 0; } else { shear.width = double.Parse(shearsE.ElementAt(j).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                    // Shears are stored by document order at index j. The position attribute does
                    // not decide the slot.
                    shearJob.shears[j] = shear;
                }
                // The job goes into the outer array at the index of its element, after all its
                // shears are filled.
                shearJobs[i] = shearJob;
            }
            // A zero-length array when the reply holds no ShearJob elements.
            return shearJobs;
        }

        /// <summary>
        /// Fetches slit jobs by job id. Null leaves the jobId attribute out.
        /// </summary>
        public SlitJob[] GetSlitJobs(String jobId)
        {
            // Same request shape as the other job types, under the SlitJobsRequest root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("SlitJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/SlitJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null omits the filter. An empty string is sent as jobId="".
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // The serialized root carries no XML declaration.
            return GetSlitJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Sends the two bounds formatted with dateTimeFormat, and never adds a jobId.
        /// </summary>
        public SlitJob[] GetSlitJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // The bounds are not checked for order or kind.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("SlitJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/SlitJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // Both slit-job forms share one handler.
            return GetSlitJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Maps SlitJob elements and their nested Slit elements, in the same two-level way as the
        /// shear handler.
        /// </summary>
        private SlitJob[] GetSlitJobsHandler(String message)
        {
            // Posted to /SlitJobs. Failures in Post propagate uncaught.
            XDocument response = Post("/SlitJobs", message);
            CheckResponse(response);
            // SlitJob elements are matched at any depth and in document order.
            IEnumerable<XElement> slitJobsE = response.Descendants("SlitJob");
            // Sized from the same query the outer loop walks.
            SlitJob[] slitJobs = new SlitJob[slitJobsE.Count()];
            // The bound is computed again each pass, and the reply is not changed in the loop.
            for (int i = 0; i < slitJobsE.Count(); i++)
            {
                // Any SlitJob field not assigned below keeps the type's own default.
                SlitJob slitJob = new SlitJob();
                if (slitJobsE.ElementAt(i).Attribute("coatingName") == null) { slitJob.coatingName = ""; } else { slitJob.coatingName = slitJobsE.ElementAt(i).Attribute("coatingName").Value; }
                if (slitJobsE.ElementAt(i).Attribute("colorName") == null) { slitJob.colorName = ""; } else { slitJob.colorName = slitJobsE.ElementAt(i).Attribute("colorName").Value; }
                // Here cutLength stays as the raw string, while CutJob parses it to a double.
                if (slitJobsE.ElementAt(i).Attribute("cutLength") == null) { slitJob.cutLength = ""; } else { slitJob.cutLength = slitJobsE.ElementAt(i).Attribute("cutLength").Value; }
                if (slitJobsE.ElementAt(i).Attribute("finishName") == null) { slitJob.finishName = ""; } else { slitJob.finishName = slitJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (slitJobsE.ElementAt(i).Attribute("gauge") == null) { slitJob.gauge = ""; } else { slitJob.gauge = slitJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (slitJobsE.ElementAt(i).Attribute("hardnessName") == null) { slitJob.hardnessName = ""; } else { slitJob.hardnessName = slitJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (slitJobsE.ElementAt(i).Attribute("jobId") == null) { slitJob.jobId = ""; } else { slitJob.jobId = slitJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (slitJobsE.ElementAt(i).Attribute("jobName") == null) { slitJob.jobName = ""; } else { slitJob.jobName = slitJobsE.ElementAt(i).Attribute("jobName").Value; }
                // The job length uses the en-US double parse.
                if (slitJobsE.ElementAt(i).Attribute("length") == null) { slitJob.length = 0; } else { slitJob.length = double.Parse(slitJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                if (slitJobsE.ElementAt(i).Attribute("materialId") == null) { slitJob.materialId = ""; } else { slitJob.materialId = slitJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (slitJobsE.ElementAt(i).Attribute("materialName") == null) { slitJob.materialName = ""; } else { slitJob.materialName = slitJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (slitJobsE.ElementAt(i).Attribute("metalName") == null) { slitJob.metalName = ""; } else { slitJob.metalName = slitJobsE.ElementAt(i).Attribute("metalName").Value; }
                // patternId is kept as text, as for shear jobs.
                if (slitJobsE.ElementAt(i).Attribute("patternId") == null) { slitJob.patternId = ""; } else { slitJob.patternId = slitJobsE.ElementAt(i).Attribute("patternId").Value; }
                // The job-level quantity accepts "5.0" through the double step. A nested slit's
                // integer fields would reject that text.
                if (slitJobsE.ElementAt(i).Attribute("quantity") == null) { slitJob.quantity = 0; } else { slitJob.quantity = Convert.ToInt32(Convert.ToDouble(slitJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                if (slitJobsE.ElementAt(i).Attribute("thickness") == null) { slitJob.thickness = 0; } else { slitJob.thickness = double.Parse(slitJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (slitJobsE.ElementAt(i).Attribute("width") == null) { slitJob.width = 0; } else { slitJob.width = double.Parse(slitJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (slitJobsE.ElementAt(i).Attribute("workId") == null) { slitJob.workId = ""; } else { slitJob.workId = slitJobsE.ElementAt(i).Attribute("workId").Value; }
                if (slitJobsE.ElementAt(i).Attribute("workName") == null) { slitJob.workName = ""; } else { slitJob.workName = slitJobsE.ElementAt(i).Attribute("workName").Value; }

                // Nested Slit elements are read from this job only, in document order.
                IEnumerable<XElement> slitsE = slitJobsE.ElementAt(i).Descendants("Slit");
                // Count is computed again each pass. With no Slit children the loop body never
                // runs.
                for (int j = 0; j < slitsE.Count(); j++)
                {
                    // Slits carry no length, unlike shears; only width and the integer and text
                    // fields are read.
                    Slit slit = new Slit();
                    // Integer fields of a slit use a direct Convert.ToInt32, so decimal text
                    // throws.
                    if (slitsE.ElementAt(j).Attribute("bends") == null) { slit.bends = 0; } else { slit.bends = Convert.ToInt32(slitsE.ElementAt(j).Attribute("bends").Value); }
                    // finishSideUp stays as text.
                    if (slitsE.ElementAt(j).Attribute("finishSideUp") == null) { slit.finishSideUp = ""; } else { slit.finishSideUp = slitsE.ElementAt(j).Attribute("finishSideUp").Value; }
                    // The direct Int32 parse uses the current culture and allows a sign and
                    // surrounding white space, so " 1 " gives 1.
                    if (slitsE.ElementAt(j).Attribute("hems") == null) { slit.hems = 0; } else { slit.hems = Convert.ToInt32(slitsE.ElementAt(j).Attribute("hems").Value); }
                    if (slitsE.ElementAt(j).Attribute("label") == null) { slit.label = ""; } else { slit.label = slitsE.ElementAt(j).Attribute("label").Value; }
                    if (slitsE.ElementAt(j).Attribute("pitch") == null) { slit.pitch = ""; } else { slit.pitch = slitsE.ElementAt(j).Attribute("pitch").Value; }
                    // position also needs whole-number text. It is read as data only and does not
                    // choose the slot in the array.
                    if (slitsE.ElementAt(j).Attribute("position") == null) { slit.position = 0; } else { slit.position = Convert.ToInt32(slitsE.ElementAt(j).Attribute("position").Value); }
                    if (slitsE.ElementAt(j).Attribute("preHemmed") == null) { slit.preHemmed = ""; } else { slit.preHemmed = slitsE.ElementAt(j).Attribute("preHemmed").Value; }
                    if (slitsE.ElementAt(j).Attribute("profileId") == null) { slit.profileId = ""; } else { slit.profileId = slitsE.ElementAt(j).Attribute("profileId").Value; }
                    if (slitsE.ElementAt(j).Attribute("profileName") == null) { slit.profileName = ""; } else { slit.profileName = slitsE.ElementAt(j).Attribute("profileName").Value; }
                    // scrap is kept as text.
                    if (slitsE.ElementAt(j).Attribute("scrap") == null) { slit.scrap = ""; } else { slit.scrap = slitsE.ElementAt(j).Attribute("scrap").Value; }
                    // A missing width gives 0, the same as an explicit "0".
                    if (slitsE.ElementAt(j).Attribute("width") == null) { slit.width = 0; } else { slit.width = double.Parse(slitsE.ElementAt(j).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                    // Slits are stored by document order at index j.
                    slitJob.slits[j] = slit;
                }
                // The job goes into the outer array after all its slits are filled.
                slitJobs[i] = slitJob;
            }
            // A zero-length array when the reply holds no SlitJob elements.
            return slitJobs;
        }

        /// <summary>
        /// Fetches trim-form jobs by job id. Null leaves the jobId attribute out.
        /// </summary>
        public TrimFormJob[] GetTrimFormJobs(String jobId)
        {
            // Same request shape as the other job types, under the TrimFormJobsRequest root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("TrimFormJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/TrimFormJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("complete", "false")));
            // Only null omits the filter. An empty string is sent as jobId="".
            if (jobId != null) { xdoc.Root.Add(new XAttribute("jobId", jobId)); }
            // The serialized root carries no XML declaration.
            return GetTrimFormJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Sends the two bounds formatted with dateTimeFormat, and never adds a jobId.
        /// </summary>
        public TrimFormJob[] GetTrimFormJobsByDate(DateTime productionDateTimeBegin, DateTime productionDateTimeEnd)
        {
            // The bounds are not checked for order or kind.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("TrimFormJobsRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/TrimFormJobsRequest.xsd"),
                    new XAttribute("stationId", stationId),
                    new XAttribute("productionDateTimeBegin", productionDateTimeBegin.ToString(dateTimeFormat)),
                    new XAttribute("productionDateTimeEnd", productionDateTimeEnd.ToString(dateTimeFormat)),
                    new XAttribute("complete", "false")));
            // Both trim-form forms share one handler.
            return GetTrimFormJobsHandler(xdoc.ToString());
        }

        /// <summary>
        /// Same field mapping as for fold jobs, over TrimFormJob elements posted to /TrimFormJobs.
        /// </summary>
        private TrimFormJob[] GetTrimFormJobsHandler(String message)
        {
            // Posted to /TrimFormJobs. Failures in Post propagate uncaught.
            XDocument response = Post("/TrimFormJobs", message);
            CheckResponse(response);
            // TrimFormJob elements are matched at any depth and in document order.
            IEnumerable<XElement> trimFormJobsE = response.Descendants("TrimFormJob");
            // Sized from the same query the loop walks.
            TrimFormJob[] trimFormJobs = new TrimFormJob[trimFormJobsE.Count()];
            // The bound is computed again each pass, and the reply is not changed in the loop.
            for (int i = 0; i < trimFormJobsE.Count(); i++)
            {
                // Any TrimFormJob field not assigned below keeps the type's own default.
                TrimFormJob trimFormJob = new TrimFormJob();
                // "3.0" gives 3 and "3.5" gives 4 through the double-then-round conversion.
                if (trimFormJobsE.ElementAt(i).Attribute("bends") == null) { trimFormJob.bends = 0; } else { trimFormJob.bends = Convert.ToInt32(Convert.ToDouble(trimFormJobsE.ElementAt(i).Attribute("bends").Value, new CultureInfo("en-US").NumberFormat)); }
                if (trimFormJobsE.ElementAt(i).Attribute("coatingName") == null) { trimFormJob.coatingName = ""; } else { trimFormJob.coatingName = trimFormJobsE.ElementAt(i).Attribute("coatingName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("colorName") == null) { trimFormJob.colorName = ""; } else { trimFormJob.colorName = trimFormJobsE.ElementAt(i).Attribute("colorName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("finishName") == null) { trimFormJob.finishName = ""; } else { trimFormJob.finishName = trimFormJobsE.ElementAt(i).Attribute("finishName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("finishSideUp") == null) { trimFormJob.finishSideUp = ""; } else { trimFormJob.finishSideUp = trimFormJobsE.ElementAt(i).Attribute("finishSideUp").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("gauge") == null) { trimFormJob.gauge = ""; } else { trimFormJob.gauge = trimFormJobsE.ElementAt(i).Attribute("gauge").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("hardnessName") == null) { trimFormJob.hardnessName = ""; } else { trimFormJob.hardnessName = trimFormJobsE.ElementAt(i).Attribute("hardnessName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("hems") == null) { trimFormJob.hems = 0; } else { trimFormJob.hems = Convert.ToInt32(Convert.ToDouble(trimFormJobsE.ElementAt(i).Attribute("hems").Value, new CultureInfo("en-US").NumberFormat)); }
                if (trimFormJobsE.ElementAt(i).Attribute("jobId") == null) { trimFormJob.jobId = ""; } else { trimFormJob.jobId = trimFormJobsE.ElementAt(i).Attribute("jobId").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("jobName") == null) { trimFormJob.jobName = ""; } else { trimFormJob.jobName = trimFormJobsE.ElementAt(i).Attribute("jobName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("label") == null) { trimFormJob.label = ""; } else { trimFormJob.label = trimFormJobsE.ElementAt(i).Attribute("label").Value; }
                // The en-US parse reads "12,5" as 125, because the comma is a group separator
                // there.
                if (trimFormJobsE.ElementAt(i).Attribute("length") == null) { trimFormJob.length = 0; } else { trimFormJob.length = double.Parse(trimFormJobsE.ElementAt(i).Attribute("length").Value, new CultureInfo("en-US").NumberFormat); }
                if (trimFormJobsE.ElementAt(i).Attribute("materialId") == null) { trimFormJob.materialId = ""; } else { trimFormJob.materialId = trimFormJobsE.ElementAt(i).Attribute("materialId").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("materialName") == null) { trimFormJob.materialName = ""; } else { trimFormJob.materialName = trimFormJobsE.ElementAt(i).Attribute("materialName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("metalName") == null) { trimFormJob.metalName = ""; } else { trimFormJob.metalName = trimFormJobsE.ElementAt(i).Attribute("metalName").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("pitch") == null) { trimFormJob.pitch = ""; } else { trimFormJob.pitch = trimFormJobsE.ElementAt(i).Attribute("pitch").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("preHemmed") == null) { trimFormJob.preHemmed = ""; } else { trimFormJob.preHemmed = trimFormJobsE.ElementAt(i).Attribute("preHemmed").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("profileId") == null) { trimFormJob.profileId = ""; } else { trimFormJob.profileId = trimFormJobsE.ElementAt(i).Attribute("profileId").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("profileName") == null) { trimFormJob.profileName = ""; } else { trimFormJob.profileName = trimFormJobsE.ElementAt(i).Attribute("profileName").Value; }
                // A quantity past the Int32 range throws OverflowException.
                if (trimFormJobsE.ElementAt(i).Attribute("quantity") == null) { trimFormJob.quantity = 0; } else { trimFormJob.quantity = Convert.ToInt32(Convert.ToDouble(trimFormJobsE.ElementAt(i).Attribute("quantity").Value, new CultureInfo("en-US").NumberFormat)); }
                if (trimFormJobsE.ElementAt(i).Attribute("thickness") == null) { trimFormJob.thickness = 0; } else { trimFormJob.thickness = double.Parse(trimFormJobsE.ElementAt(i).Attribute("thickness").Value, new CultureInfo("en-US").NumberFormat); }
                if (trimFormJobsE.ElementAt(i).Attribute("width") == null) { trimFormJob.width = 0; } else { trimFormJob.width = double.Parse(trimFormJobsE.ElementAt(i).Attribute("width").Value, new CultureInfo("en-US").NumberFormat); }
                if (trimFormJobsE.ElementAt(i).Attribute("workId") == null) { trimFormJob.workId = ""; } else { trimFormJob.workId = trimFormJobsE.ElementAt(i).Attribute("workId").Value; }
                if (trimFormJobsE.ElementAt(i).Attribute("workName") == null) { trimFormJob.workName = ""; } else { trimFormJob.workName = trimFormJobsE.ElementAt(i).Attribute("workName").Value; }
                // Stored in document order at the matching index.
                trimFormJobs[i] = trimFormJob;
            }
            // A zero-length array when the reply holds no TrimFormJob elements.
            return trimFormJobs;
        }

        /// <summary>
        /// Reports one item defect. Each store message wraps a single record in a plural root.
        /// Every string argument must be non-null, because XAttribute throws ArgumentNullException
        /// on a null value.
        /// </summary>
        public void SendItemDefect(String code, DateTime dateTime, String identifier, String itemDefectId, String itemDefectName)
        {
            // stationId comes from the field, not from the arguments. The dateTime argument is
            // formatted with dateTimeFormat and is not converted first.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ItemDefectsStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ItemDefectsStore.xsd"),
                    new XElement("ItemDefectStore", "",
                        new XAttribute("code", code),
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("identifier", identifier),
                        new XAttribute("itemDefectId", itemDefectId),
                        new XAttribute("itemDefectName", itemDefectName),
                        new XAttribute("stationId", stationId))));
            // Posted to /ItemDefectsStore. Transport and parse errors propagate uncaught.
            XDocument response = Post("/ItemDefectsStore", xdoc.ToString());
            // Nothing from the reply is returned. A reply without an error passes silently.
            CheckResponse(response);
        }

        /// <summary>
        /// Reports that work on one item was aborted, identified by the identifier argument.
        /// </summary>
        public void SendItemWorkAbort(DateTime dateTime, String identifier)
        {
            // The single record holds only the time, the station and the item identifier. A null
            // identifier throws ArgumentNullException from XAttribute.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ItemWorkAbortsStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ItemWorkAbortsStore.xsd"),
                    new XElement("ItemWorkAbortStore", "",
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("stationId", stationId),
                        new XAttribute("identifier", identifier))));
            // Posted to /ItemWorkAbortsStore.
            XDocument response = Post("/ItemWorkAbortsStore", xdoc.ToString());
            // Only error replies have any effect, by throwing.
            CheckResponse(response);
        }

        /// <summary>
        /// Reports that work on one item finished.
        /// </summary>
        public void SendItemWorkComplete(DateTime dateTime, String identifier)
        {
            // Same record shape as the abort and start messages, under the completes root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ItemWorkCompletesStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ItemWorkCompletesStore.xsd"),
                    new XElement("ItemWorkCompleteStore", "",
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("stationId", stationId),
                        new XAttribute("identifier", identifier))));
            // Posted to /ItemWorkCompletesStore.
            XDocument response = Post("/ItemWorkCompletesStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Reports that work on one item started.
        /// </summary>
        public void SendItemWorkStart(DateTime dateTime, String identifier)
        {
            // Same record shape as the abort and complete messages, under the starts root.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("ItemWorkStartsStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/ItemWorkStartsStore.xsd"),
                    new XElement("ItemWorkStartStore", "",
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("stationId", stationId),
                        new XAttribute("identifier", identifier))));
            // Posted to /ItemWorkStartsStore.
            XDocument response = Post("/ItemWorkStartsStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Reports material use. Quantity is sent exactly as the caller's string.
        /// </summary>
        public void SendMaterialConsumed(DateTime dateTime, String identifier, String materialConsumedId, String materialConsumedName, String quantity, double scrapRatio)
        {
            // scrapRatio is written with en-US rules, so 0.25 becomes "0.25". Under a culture with
            // a comma decimal, the default would have given "0,25".
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("MaterialsConsumedStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/MaterialsConsumedStore.xsd"),
                    new XElement("MaterialConsumedStore", "",
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("identifier", identifier),
                        new XAttribute("materialConsumedId", materialConsumedId),
                        new XAttribute("materialConsumedName", materialConsumedName),
                        new XAttribute("quantity", quantity),
                        new XAttribute("scrapRatio", Convert.ToString(scrapRatio, new CultureInfo("en-US").NumberFormat)),
                        new XAttribute("stationId", stationId))));
            // Posted to /MaterialsConsumedStore. Only error replies have any effect.
            XDocument response = Post("/MaterialsConsumedStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Unlike the store messages, this puts the fields on the root itself, with no wrapper
        /// record.
        /// </summary>
        public void SendMaterialValidate(DateTime dateTime, String identifier, String jobId)
        {
            // jobId here must be non-null, unlike the Get methods, where null only drops the
            // filter.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("MaterialValidate", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/MaterialValidate.xsd"),
                    new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                    new XAttribute("identifier", identifier),
                    new XAttribute("jobId", jobId),
                    new XAttribute("stationId", stationId)));
            // Posted to /MaterialValidate. A reply that does not signal an error returns without a
            // value, so nothing from it reaches the caller.
            XDocument response = Post("/MaterialValidate", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Records an operator event tied to a user. Each string argument must be non-null, since
        /// XAttribute rejects null values.
        /// </summary>
        public void SendOperatorEvent(String code, DateTime dateTime, String operatorEventId, String operatorEventName, String userId)
        {
            // stationId comes from the field, and dateTime is formatted with dateTimeFormat.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("OperatorEventsStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/OperatorEventsStore.xsd"),
                    new XElement("OperatorEventStore", "",
                        new XAttribute("code", code),
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("operatorEventId", operatorEventId),
                        new XAttribute("operatorEventName", operatorEventName),
                        new XAttribute("stationId", stationId),
                        new XAttribute("userId", userId))));
            // Posted to /OperatorEventsStore. Only error replies have any effect.
            XDocument response = Post("/OperatorEventsStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Reports a station alert. The bool is written through XmlConvert as "true" or "false" in
        /// lower case.
        /// </summary>
        public void SendStationAlert(Boolean active, String code, DateTime dateTime, String stationAlertId, String stationAlertName, String type)
        {
            // Every string argument must be non-null, since XAttribute rejects null values.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("StationAlertsStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/StationAlertsStore.xsd"),
                    new XElement("StationAlertStore", "",
                        new XAttribute("active", active),
                        new XAttribute("code", code),
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("stationAlertId", stationAlertId),
                        new XAttribute("stationAlertName", stationAlertName),
                        new XAttribute("stationId", stationId),
                        new XAttribute("type", type))));
            // Posted to /StationAlertsStore.
            XDocument response = Post("/StationAlertsStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Reports one parameter change from one value to another. Both values are sent as strings.
        /// </summary>
        public void SendStationParameter(DateTime dateTime, String fromParameter, String stationParameterId, String stationParameterName, String toParameter)
        {
            // Both parameter values must be non-null; an empty string is sent as is.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("StationParametersStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/StationParametersStore.xsd"),
                    new XElement("StationParameterStore", "",
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("fromParameter", fromParameter),
                        new XAttribute("stationId", stationId),
                        new XAttribute("stationParameterId", stationParameterId),
                        new XAttribute("stationParameterName", stationParameterName),
                        new XAttribute("toParameter", toParameter))));
            // Posted to /StationParametersStore.
            XDocument response = Post("/StationParametersStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// The change-state id and name are sent under the stationStateId and stationStateName
        /// attribute names.
        /// </summary>
        public void SendStationChangeState(String currentState, DateTime dateTime, String previousState, String stationChangeStateId, String stationChangeStateName)
        {
            // Both states are sent exactly as the caller passes them. They are not checked against
            // each other.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("StationStatesStore", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/StationStatesStore.xsd"),
                    new XElement("StationStateStore", "",
                        new XAttribute("currentState", currentState),
                        new XAttribute("dateTime", dateTime.ToString(dateTimeFormat)),
                        new XAttribute("previousState", previousState),
                        new XAttribute("stationId", stationId),
                        new XAttribute("stationStateId", stationChangeStateId),
                        new XAttribute("stationStateName", stationChangeStateName))));
            // Posted to /StationStatesStore.
            XDocument response = Post("/StationStatesStore", xdoc.ToString());
            CheckResponse(response);
        }

        /// <summary>
        /// Round trip to check reachability. The time stamp is the local clock at call time with
        /// its offset, and the station id goes with it. It throws if the reply is an error or not
        /// XML.
        /// </summary>
        public void TestConnection()
        {
            // The time stamp is taken inside this method, not passed in by the caller.
            XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("TestConnectionRequest", "",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                    new XAttribute(xsi + "noNamespaceSchemaLocation", "http://zenlario.com/schemas/cirm/TestConnectionRequest.xsd"),
                    new XAttribute("dateTime", DateTime.Now.ToString(dateTimeFormat)),
                    new XAttribute("stationId", stationId)));
            // Posted to /TestConnection with the current session cookie, which is empty before
            // Authenticate.
            XDocument response = Post("/TestConnection", xdoc.ToString());
            // A success reply returns with no value, so completing without an exception is the
            // only signal of a good round trip.
            CheckResponse(response);
        }

        /// <summary>
        /// Sends one XML message to a server path and parses the reply. Every request in this class
        /// goes through here, so each call opens a new HttpWebRequest and carries the session
        /// cookie that Authenticate stored. A reply with a 4xx or 5xx status makes GetResponse
        /// throw WebException before any XML is read. A body that is not well-formed XML makes
        /// XDocument.Parse throw XmlException. Neither case reaches CheckResponse.
        /// </summary>
        private XDocument Post(String servlet, String message)
        {
            // The message is logged before any network work, so a request that later fails is
            // still shown when debug is on.
            if(debug)
                Console.WriteLine(message);
            // Encoding.UTF8.GetBytes writes no byte order mark, so the body starts directly with
            // the root element.
            Byte[] data = System.Text.Encoding.UTF8.GetBytes(message);
            // The base URI is parsed again on every call, so a change to the public address field
            // takes effect on the next request. An address that is not an absolute URI throws
            // UriFormatException here, before anything is sent.
            baseUri = new Uri(address);
            // The endpoint name is joined to the text form of the base. Nothing resolves relative
            // paths, so a base path ending in a segment keeps that segment in front of the
            // endpoint name.
            Uri serviceUri = new Uri(baseUri.AbsoluteUri + servlet);

            // WebRequest.Create picks the request type by scheme. A non-HTTP address such as a
            // file URI gives a type that the cast rejects with InvalidCastException.
            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(serviceUri);
            // Every message in this class is sent by POST.
            wr.Method = "POST";
            // This is a process-wide ServicePointManager setting, not a per-request one. It stops
            // the POST from waiting for a "100 Continue" before sending the body, and it also
            // applies to every other HttpWebRequest made in the same process.
            ServicePointManager.Expect100Continue = false;
            // The length must be the UTF-8 byte count, not the string length. A name holding "é"
            // counts as two bytes. If the declared length does not match the bytes written, the
            // request stream fails.
            wr.ContentLength = data.Length;

            // The server session is carried only by this JSESSIONID cookie, scoped to the host and
            // path of the base address. The value is whatever Authenticate last stored. A new
            // container is built per request, so cookies the server sets in a reply are never sent
            // back automatically.
            Cookie cookie = new Cookie("JSESSIONID", sessionId, baseUri.AbsolutePath, baseUri.Host);
            // The cookie's domain is the bare host and its path is the base address path, so it
            // matches the joined endpoint URI. For a base with only a host, the path is "/".
            CookieContainer container = new CookieContainer();
            // CookieContainer.Add validates the cookie and throws CookieException for an unusable
            // value. For example, a session id that holds a semicolon or comma is rejected before
            // the request is sent.
            container.Add(cookie);
            // Only this container's cookies go with the request. A cookie from an earlier reply is
            // not kept.
            wr.CookieContainer = container;

            // The body has to be written and the stream closed before GetResponse, or the request
            // is not completed.
            Stream requestStream = wr.GetRequestStream();
            // Writes exactly ContentLength bytes, as the declared length requires.
            requestStream.Write(data, 0, data.Length);
            requestStream.Close();

            // The reply is closed once read, or its connection stays taken and later requests wait for one.
            String response;
            // ReadToEnd decodes as UTF-8 unless a byte order mark says otherwise. Any charset
            // named in the reply headers is not consulted.
            using (WebResponse webResponse = wr.GetResponse()) { response = new StreamReader(webResponse.GetResponseStream()).ReadToEnd(); }
            // An empty body throws XmlException, because it has no root element.
            XDocument responseXDocument = XDocument.Parse(response);
            // The logged reply is the parsed and re-indented document, not the raw bytes received.
            if (debug)
                Console.WriteLine(responseXDocument.ToString());

            // The document is returned before any check. Each caller passes it to CheckResponse
            // itself.
            return responseXDocument;
        }

        /// <summary>
        /// Checks the root element of a reply and turns error replies into CIRMCommException. Roots
        /// other than "Response" and "AuthenticateResponse" pass through unchecked and are returned
        /// as they are. Callers therefore rely on their own element lookups for data replies.
        /// </summary>
        private XDocument CheckResponse(XDocument response)
        {
            // Every variable starts empty, so a missing attribute compares as the empty string in
            // the switches below.
            String type = "";
            String code = "";
            String errorMessage = "";
            String rootName = "";
            // A document without a root maps to the empty name, which falls into the default
            // branch and passes.
            if (response.Root == null) { rootName = ""; } else { rootName = Convert.ToString(response.Root.Name); }
            // Root.Name converts to "{namespace}local" for a namespaced root. Such a root matches
            // neither case and passes through unchecked.
            switch (rootName)
            {
                // A generic reply names its outcome in a type attribute, as Error, ERROR, Success
                // or SUCCESS.
                case "Response":
                    // A missing type becomes the empty string, which reaches the default branch
                    // and throws.
                    if (response.Root.Attribute("type") == null) { type = ""; } else { type = response.Root.Attribute("type").Value; }
                    if (response.Root.Attribute("message") == null) { errorMessage = ""; } else { errorMessage = response.Root.Attribute("message").Value; }
                    // Both the mixed-case and the upper-case type values are accepted, because the
                    // match is case-sensitive. Any other type, including a missing one (empty
                    // string), throws with the full reply text.
                    switch (type)
                    {
                        // The exception text is the whole reply document, so the server's message
                        // attribute is included as part of it.
                        case "Error": throw new CIRMCommException(response.ToString());  //server error message
                        case "ERROR": errorMessage = "Error message received from CIRM:\r\n" + response.ToString(); throw new CIRMCommException(response.ToString());  //server error message
                        // For a success type the branch ends in break, after which the reply
                        // document is returned.
                        case "Success": if (code == "NO DATA") return null; else break;          //no data returned
                        case "SUCCESS": if (code == "NO DATA") return null; else break;          //no data returned
                        // The message is a fixed prefix, a CR LF, and then the full reply text.
                        default: errorMessage = "Unrecognized xml response received from CIRM. \r\n" + response.ToString(); throw new CIRMCommException(errorMessage);
                    }
                    break;
                // Login replies carry a code attribute instead of a type attribute.
                case "AuthenticateResponse":
                    // A missing code becomes the empty string, which reaches the default branch
                    // and throws.
                    if (response.Root.Attribute("code") == null) { code = ""; } else { code = response.Root.Attribute("code").Value; }
                    if (response.Root.Attribute("message") == null) { errorMessage = ""; } else { errorMessage = response.Root.Attribute("message").Value; }
                    // For login replies only VALID passes. ERROR, INVALID and any unknown or
                    // missing code each throw, with different messages.
                    switch (code)
                    {
                        // Only this case leaves the switch normally, so Authenticate reads the
                        // session id only after a VALID code.
                        case "VALID": break;
                        // The exception text starts with a fixed prefix and a CR LF, followed by
                        // the full reply.
                        case "ERROR": errorMessage = "Error message received from CIRM:\r\n" + response.ToString(); throw new CIRMCommException(errorMessage);  //server error message
                        // An INVALID reply gives only a fixed message; the server's text is not
                        // included.
                        case "INVALID": errorMessage = "Invalid Authentication"; throw new CIRMCommException(errorMessage);
                        // A missing code lands here as well, since it was turned into the empty
                        // string above.
                        default: errorMessage = "Unrecognized xml response received from CIRM:\r\n" + response.ToString(); throw new CIRMCommException(errorMessage);
                    }
                    break;
                // Any other root, such as a plural list of jobs or materials, is returned
                // untouched.
                default:
                    break;
            }
            // Every caller in this class discards this return value and keeps its own reference to
            // the reply.
            return response;
        }
    }
}
