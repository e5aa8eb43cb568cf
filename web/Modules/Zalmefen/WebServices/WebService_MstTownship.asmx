<%@ WebService Language="C#" Class="BRARETRO.Modules.Zalmefen.WebServices.WebService_MstTownship" %>
