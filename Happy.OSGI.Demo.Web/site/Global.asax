<%@ Application Inherits="Happy.OSGI.Demo.Web.Global" %>
