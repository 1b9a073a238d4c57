using System.Text;
using System.Web;
using System.Web.Mvc;

namespace Stimulsoft.Report.MvcDesign
{
    /// <summary>
    /// Sends a text answer to the designer client: UTF-8 text that is not cached.
    /// </summary>
    public class StiActionResult : ActionResult
    {
        private string data;

        public StiActionResult(string data)
        {
            this.data = data;
        }

        public override void ExecuteResult(ControllerContext context)
        {
            var response = context.HttpContext.Response;
            response.ContentType = "text/plain";
            response.ContentEncoding = Encoding.UTF8;
            response.Cache.SetCacheability(HttpCacheability.NoCache);
            response.Write(data);
        }
    }
}
