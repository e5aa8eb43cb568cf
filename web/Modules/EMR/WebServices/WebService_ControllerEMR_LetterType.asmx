<%@ WebService Language="C#" Class="BRARETRO.Modules.EMR.WebServices.WebService_ControllerEMR_LetterType" %>
