<%@ Application Language="C#" Inherits="ApplianceWeb.Global" %>
