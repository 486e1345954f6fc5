<%@ Application Inherits="TelmeVik.Web.MvcApplication" Language="C#" %>
