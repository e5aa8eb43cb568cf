<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.Webservice_ClinicType" %>
