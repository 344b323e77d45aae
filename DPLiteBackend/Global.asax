<%@ Application Inherits="DPLiteBackend.WebApiApplication" Language="C#" %>
