<%@ WebService Language="C#" Class="BRARETRO.Modules.Single_Portal.WebServices.WebService_NewsGroup" %>
