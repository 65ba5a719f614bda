using DataFlow.Component.Interface;
using Node.Core;
using Stubs.AirVision;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Xunit;

namespace Node.AirVision.Tests
{
    /// <summary>
    /// xUnit builds this once for GetAirVisionDataTests and disposes it after that class's last
    /// test, so one service serves every test.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public readonly string Url;
        readonly AirVisionService service;

        public ServiceFixture()
        {
            // Port 0 makes the OS choose a free port; the probe is stopped at once so the
            // HttpListener can bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            service = new AirVisionService("http://localhost:" + port + "/");
            service.Start();
            Url = "http://localhost:" + port + "/AQSXmlService.asmx";
        }

        public void Dispose()
        {
            service.Stop();
        }
    }

    public class GetAirVisionDataTests : IClassFixture<ServiceFixture>
    {
        static readonly XNamespace hdr = "http://www.exchangenetwork.net/schema/header/2";
        readonly ServiceFixture fixture;

        public GetAirVisionDataTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        XElement Run(params string[] parameters)
        {
            List<IActionParameter> input = new List<IActionParameter>();
            // The defaults go after the test's own parameters, so a test can give its own
            // StartTime or EndTime ahead of them.
            foreach (string parameter in parameters.Concat(new[] { "AirVisionURL=" + fixture.Url, "StartTime=2026-01-15T00:00:00", "EndTime=2026-01-15T23:00:00", "AuthorName=Jane Doe" }))
            {
                int split = parameter.IndexOf('=');
                input.Add(new ActionParameter { ParameterName = parameter.Substring(0, split), ParameterValue = parameter.Substring(split + 1) });
            }
            IActionParameter output = ((IActionComponent)new GetAirVisionData()).Execute(input, new OperationLog { OperationLogID = "1" });
            Assert.Equal("AQS.xml", output.ParameterName);
            return XElement.Parse((string)output.ParameterValue);
        }

        static IEnumerable<string> Values(XElement document)
        {
            return document.Element(hdr + "Payload").Descendants("Value").Select(v => v.Attribute("SiteCode").Value + " " + v.Attribute("Time").Value + " " + v.Value);
        }

        [Fact]
        public void ExecuteWrapsTheSelectedValuesOfThePeriodInTheFilledHeader()
        {
            // The expected values cover only hours 01 and 02, so this test expects the component
            // to use these StartTime and EndTime over the later defaults from Run.
            XElement document = Run("SiteCode=0001|0003", "DurationCode=1", "StartTime=2026-01-15T01:00:00", "EndTime=2026-01-15T02:00:00",
                "OrganizationName=Air Agency", "DocumentTitle=AQS data", "AQSUserID=JDOE", "AQSScreeningGroup=Group1",
                "AQSFinalProcessingStep=Yes", "AQSPayloadTypeProperty=XML", "AQSSchemaVersion=2.2", "PayloadOperation=Insert");

            Assert.Equal(new[] { "0001 2026-01-15T01:00:00 0.029", "0001 2026-01-15T02:00:00 0.027", "0003 2026-01-15T01:00:00 0.035", "0003 2026-01-15T02:00:00 0.033" }, Values(document));
            XElement header = document.Element(hdr + "Header");
            // No DataFlowName parameter is passed, so AQS is expected as a fixed value.
            Assert.Equal(new[] { "Jane Doe", "Air Agency", "AQS data", "AQS", "JDOE" },
                new[] { "AuthorName", "OrganizationName", "DocumentTitle", "DataFlowName", "ApplicationUserIdentifier" }.Select(name => header.Element(hdr + name).Value));
            // Each AQS parameter is expected as a Property named with an "AQS." prefix, in this
            // order.
            Assert.Equal(new[] { "AQS.ScreeningGroup=Group1", "AQS.FinalProcessingStep=Yes", "AQS.PayloadType=XML", "AQS.SchemaVersion=2.2" },
                header.Elements(hdr + "Property").Select(p => p.Element(hdr + "PropertyName").Value + "=" + p.Element(hdr + "PropertyValue").Value));
            Assert.Equal("Insert", document.Element(hdr + "Payload").Attribute("operation").Value);
        }

        /// <summary>
        /// Empty lists take every tag; in the second case a tag matching agency 0012 or site 0001
        /// is kept, which gives sites 0001 and 0003.
        /// </summary>
        [Theory]
        [InlineData("", "", "", "0001 0002 0003")]
        [InlineData("0012", "0001", "", "0001 0003")]
        public void NoFilterTakesEveryTagAndTheListsCombineByOr(string agency, string site, string parameter, string sites)
        {
            XElement document = Run("AgencyCode=" + agency, "SiteCode=" + site, "ParameterCode=" + parameter);

            // Distinct keeps first-seen order, so the sites are compared in document order.
            Assert.Equal(sites, string.Join(" ", Values(document).Select(v => v.Split(' ')[0]).Distinct()));
        }

        /// <summary>
        /// An agency with no data, or a day with no data, must still give a filled header and an
        /// empty Payload.
        /// </summary>
        [Theory]
        [InlineData("AgencyCode=9999", "StartTime=2026-01-15T00:00:00")]
        [InlineData("AgencyCode=0011", "StartTime=2026-01-16T00:00:00")]
        public void AFilterOrPeriodWithNoDataGivesTheHeaderWithoutPayload(string filter, string start)
        {
            XElement document = Run(filter, start, "EndTime=2026-01-16T23:00:00", "PayloadOperation=Insert");

            Assert.Equal("Jane Doe", document.Element(hdr + "Header").Element(hdr + "AuthorName").Value);
            Assert.Empty(document.Element(hdr + "Payload").Nodes());
        }

        [Fact]
        public void AMissingOrEmptyDurationCodeIsSentAsOne()
        {
            // An empty DurationCode and none at all must both select the same three values of site
            // 0001.
            Assert.Equal(3, Values(Run("SiteCode=0001", "DurationCode=")).Count());
            Assert.Equal(3, Values(Run("SiteCode=0001")).Count());
        }
    }
}
