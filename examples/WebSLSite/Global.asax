<%@ Application Language="C#" %>
<script runat="server">
    // Mono 6.8 does not always raise the thread abort of Response.End again after a catch-all block, so a page
    // could go on after the viewer control has answered its client in OnInit. The page's own Init comes right
    // after the control's: ending the response there stops the page as Response.End would have.
    void Application_PreRequestHandlerExecute(object sender, EventArgs e)
    {
        var page = Context.Handler as System.Web.UI.Page;
        if (page != null && Request.QueryString["stimulsoft_viewersl"] != null)
            page.Init += (s, a) => Response.End();
    }
</script>
