<%@ WebService Language="C#" Class="BRARETRO.Modules.SYSTEM.WebServices.WebService_Attachment" %>
