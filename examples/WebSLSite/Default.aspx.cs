/*
 * Page_Load gives the viewer a template freshly loaded from Reports/Products.xml on every request.
 * The preview handler answers the viewer's data request with an in-memory data set.
 */
using System;
using System.Data;
using System.Web.UI;
using Stimulsoft.Report;
using Stimulsoft.Report.WebSL;

namespace WebSLSite
{
    /// <summary>Shows the products report in the viewer; its data comes when the viewer asks for it.</summary>
    public partial class Default : Page
    {
        protected StiWebViewerSL Viewer;

        protected void Page_Load(object sender, EventArgs e)
        {
            Viewer.Report = new StiReport().Load(Server.MapPath("~/Reports/Products.xml"));
        }

        protected void Viewer_GetPreviewDataSet(object sender, StiWebViewerSL.StiPreviewDataSetEventArgs e)
        {
            var products = new DataTable("Products");
            products.Columns.Add("Name");
            products.Columns.Add("Category");
            products.Columns.Add("Price", typeof(decimal));
            products.Rows.Add("Tea", "Drinks", 4.5m);
            products.Rows.Add("Coffee", "Drinks", 6m);
            products.Rows.Add("Bread", "Bakery", 3.2m);
            // The table is named Products and sits in a data set named Shop; its three rows carry
            // a decimal Price.
            var dataSet = new DataSet("Shop");
            dataSet.Tables.Add(products);
            e.PreviewDataSet = dataSet;
        }
    }
}
