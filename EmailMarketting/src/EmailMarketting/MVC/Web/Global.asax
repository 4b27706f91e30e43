<%@ Application Codebehind="Global.asax.cs" Inherits="EmailMarketting.MVC.Web.MvcApplication" Language="C#" %>
