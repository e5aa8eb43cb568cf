<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.WebService_EMR_PatientDetail" %>
