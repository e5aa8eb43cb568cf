<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.Webservice_EMR_CashFlow_DashBoard" %>
