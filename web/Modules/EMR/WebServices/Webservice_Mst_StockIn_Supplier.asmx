<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.Webservice_Mst_StockIn_Supplier" %>
