<%@ Application Language="C#" Inherits="MvcDesignSite.MvcApplication" %>
