/*
 * Sends data requests to DataProcessingResult the way the designer client does: FakeRequest packs
 * the XML body, and Run.Result executes the returned result and reads the response text. The
 * request's root element names the operation. Every test except the last needs a PostgreSQL server
 * that can be reached at Database.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Report.MvcDesign;
using Xunit;

namespace MvcDesign.Tests
{
    /// <summary>Needs PostgreSQL on 127.0.0.1: .ci/run starts one and names it in MVCDESIGN_TEST_DB.</summary>
    public class DataProcessingTests
    {
        /// <summary>
        /// This default is used when MVCDESIGN_TEST_DB is unset.
        /// </summary>
        static readonly string Database = Environment.GetEnvironmentVariable("MVCDESIGN_TEST_DB") ?? "Host=127.0.0.1;Port=5433;Username=postgres;Database=postgres";

        /// <summary>
        /// The designer's answer to one request, decoded from the response bytes as UTF-8.
        /// </summary>
        static string Answer(string xml) => Run.Result(StiMvcDesignerHelper.DataProcessingResult(new FakeRequest(xml))).Text;

        [Fact]
        public void TestConnectionOfAGoodConnection()
        {
            Assert.StartsWith("Connection test passed: PostgreSQL ", Answer("<TestConnection><ConnectionString>" + Database + "</ConnectionString></TestConnection>"));
        }

        [Theory]
        [InlineData("<TestConnection><ConnectionString>Host=127.0.0.1;Port=1;Username=postgres;Timeout=2</ConnectionString></TestConnection>")]
        [InlineData("<TestConnection><ConnectionString>Hots=127.0.0.1</ConnectionString></TestConnection>")]
        [InlineData("<RetrieveColumns><ConnectionString>{0}</ConnectionString><Query>SELECT name FROM no_such_table</Query></RetrieveColumns>")]
        public void FailuresAnswerServerError(string request)
        {
            Assert.StartsWith("ServerError:", Answer(string.Format(request, Database)));
        }

        [Fact]
        public void RetrieveColumnsNamesTheColumnsWithParametersBound()
        {
            // The > is written as &gt; because the query travels inside XML. Each Parameter
            // element binds to the @-name matching its Name attribute, and relpages > -1 holds for
            // every row, so only the name filter narrows the rows. Columns come back in query
            // order with their .NET types.
            var answer = XElement.Parse(Answer("<RetrieveColumns><ConnectionString>" + Database + "</ConnectionString>" +
                "<Query>SELECT relname, relpages FROM pg_class WHERE relname = @name AND relpages &gt; @min</Query>" +
                "<Parameter Name=\"name\">pg_type</Parameter><Parameter Name=\"min\">-1</Parameter></RetrieveColumns>"));

            Assert.Equal(new[] { "relname|System.String", "relpages|System.Int32" },
                answer.Elements("Column").Select(c => c.Element("Name").Value + "|" + c.Element("Type").Value));
        }

        [Theory]
        [InlineData("StiChart", 300, 200)]
        [InlineData("StiRichText", 120, 40)]
        public void ComponentImageIsAPngAtHalfSize(string type, int width, int height)
        {
            // The component is rendered from the template embedded in the request. The image comes
            // back inline as PNG, with no attachment header, at half the component's size: 300×200
            // gives 150×100.
            var response = Run.Result(StiMvcDesignerHelper.DataProcessingResult(new FakeRequest(
                "<ComponentImage><ReportTemplate><StiReport Name=\"R\" Alias=\"R\"><Page Name=\"Page1\" Width=\"800\" Height=\"600\">" +
                "<" + type + " Name=\"Component1\" Width=\"" + width + "\" Height=\"" + height + "\" /></Page></StiReport></ReportTemplate></ComponentImage>")));

            Assert.Equal("image/png", response.ContentType);
            Assert.False(response.AddedHeaders.ContainsKey("Content-Disposition"));
            using (var image = Image.FromStream(new MemoryStream(response.Bytes)))
                Assert.Equal(new Size(width / 2, height / 2), image.Size);
        }

        [Fact]
        public void UnknownRequestIsRefused()
        {
            // Even a well-formed request with an XML declaration gets this exact refusal when its
            // root names no known operation.
            Assert.Equal("ServerError:Wrong DataProcessing request.", Answer("<?xml version=\"1.0\"?><CreateTable />"));
        }
    }
}
