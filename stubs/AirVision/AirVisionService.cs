// Stand-in for the AirVision AQS XML web service: answers its two SOAP 1.1 operations from data.csv.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Stubs.AirVision
{
    public class AirVisionService
    {
        static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace av = "http://webservices.airvision.nl";

        HttpListener listener = new HttpListener();

        public AirVisionService(string prefix)
        {
            listener.Prefixes.Add(prefix);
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

        void Serve()
        {
            try
            {
                while (true)
                {
                    Handle(listener.GetContext());
                }
            }
            catch (Exception) when (!listener.IsListening)
            {
            }
        }

        void Handle(HttpListenerContext context)
        {
            int status = 200;
            XElement body;
            try
            {
                string action = context.Request.Headers["SOAPAction"].Trim('"');
                XElement request = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
                if (action == av.NamespaceName + "/GetAQSParameters")
                {
                    body = GetAQSParameters();
                }
                else if (action == av.NamespaceName + "/GetAQSXmlData")
                {
                    body = GetAQSXmlData(request.Element(av + "arg"));
                }
                else
                {
                    throw new InvalidOperationException("Unknown SOAPAction " + action);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
            }
            XElement envelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body));
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static IEnumerable<string[]> ReadData()
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.csv")).Skip(1).Where(line => line.Trim() != "").Select(line => line.Split(','));
        }

        XElement GetAQSParameters()
        {
            return new XElement(av + "GetAQSParametersResponse", new XElement(av + "GetAQSParametersResult",
                ReadData().Select(row => new { AgencyCode = row[0], SiteCode = row[1], ParameterCode = row[2] }).Distinct().Select(tag =>
                    new XElement(av + "AQSParameterInformation",
                        new XElement(av + "AgencyCode", tag.AgencyCode),
                        new XElement(av + "ParameterCode", tag.ParameterCode),
                        new XElement(av + "SiteCode", tag.SiteCode)))));
        }

        XElement GetAQSXmlData(XElement arg)
        {
            DateTime start = XmlConvert.ToDateTime((string)arg.Element(av + "StartTime"), XmlDateTimeSerializationMode.Local);
            DateTime end = XmlConvert.ToDateTime((string)arg.Element(av + "EndTime"), XmlDateTimeSerializationMode.Local);
            List<XElement> tags = arg.Descendants(av + "AQSParameterTag").ToList();
            List<XElement> values = new List<XElement>();
            foreach (XElement tag in tags.Where(t => (string)t.Element(av + "DurationCode") == "1" && (bool)arg.Element(av + "SendRDTransactions")))
            {
                foreach (string[] row in ReadData())
                {
                    DateTime time = DateTime.Parse(row[3], CultureInfo.InvariantCulture);
                    if (row[0] == (string)tag.Element(av + "AgencyCode") && row[1] == (string)tag.Element(av + "SiteCode") && row[2] == (string)tag.Element(av + "ParameterCode") && start <= time && time <= end)
                    {
                        values.Add(new XElement("Value", new XAttribute("AgencyCode", row[0]), new XAttribute("SiteCode", row[1]), new XAttribute("ParameterCode", row[2]), new XAttribute("DurationCode", "1"), new XAttribute("Time", row[3]), row[4]));
                    }
                }
            }
            string document = new XElement("AirQualitySubmission", new XAttribute("version", (string)arg.Element(av + "AQSXMLSchemaVersion")), values).ToString();
            string warning = tags.Count == 0 ? "No AQSParameterTag was requested." : values.Count == 0 ? "No value falls in the period." : null;

            XElement result = new XElement(av + "GetAQSXmlDataResult");
            if ((bool)arg.Element(av + "CompressPayload"))
            {
                result.Add(new XElement(av + "DocumentIsZipped", true), new XElement(av + "ZipCompressedAQSXmlDocument", Convert.ToBase64String(Zip(document))));
            }
            else
            {
                result.Add(new XElement(av + "AQSXmlDocumentText", document), new XElement(av + "DocumentIsZipped", false));
            }
            result.Add(new XElement(av + "GenerationWarnings", warning == null ? null : new XElement(av + "string", warning)));
            return new XElement(av + "GetAQSXmlDataResponse", result);
        }

        static byte[] Zip(string text)
        {
            MemoryStream stream = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(archive.CreateEntry("AQS.xml").Open()))
            {
                writer.Write(text);
            }
            return stream.ToArray();
        }
    }
}
