<%@ WebService Language="C#" Class="BRARETRO.Modules.Master.WebServices.WebService_MstContract" %>
