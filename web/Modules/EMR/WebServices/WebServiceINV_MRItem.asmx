<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.WebServiceINV_MRItem" %>
