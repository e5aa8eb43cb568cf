/*
 * Manages the links between a station and its doctors, locations, wards, users, specialities and
 * medical items through one ASMX service. Every web method forwards its arguments unchanged to a
 * static method on Controller_EMR_StationRelation and returns the result directly. Each region
 * groups a save, a delete and a per-station JSON list with typed pick lists of candidate records.
 * The per-station list is usually reloaded after a save or delete to show the new links. The class
 * holds no state between calls.
 */
using RestSharp;
using BRARETRO.Modules.EMR.LINQs;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using BRARETRO.Modules.EMR.Controllers;

namespace BRARETRO.Modules.EMR.WebServices
{
    /// <summary>
    /// Summary description for WebService_EMR_StationRelation
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService_EMR_StationRelation : System.Web.Services.WebService
    {
        #region Station Doctor
        /// <summary>
        /// Delete takes the link row's id (stationdoctor_id), not a station or doctor id. The
        /// user_id is forwarded alongside it.
        /// </summary>
        [WebMethod]
        public string DeleteStationDoctor(string stationdoctor_id, string user_id, string RequestID)
        {

            return Controller_EMR_StationRelation.DeleteStationDoctor(stationdoctor_id, user_id, RequestID);
        }

        /// <summary>
        /// stationdoctor_id identifies the link row. It is forwarded along with the station and
        /// doctor being linked, and the controller decides whether the row is new or existing.
        /// </summary>
        [WebMethod]
        public string SaveStationDoctor(string stationdoctor_id, string user_id, string station_id, string doctor_id, string RequestID)

        {
            return Controller_EMR_StationRelation.SaveStationDoctor(stationdoctor_id, user_id, station_id, doctor_id, RequestID);
        }

        [WebMethod]
        public string GetAllStationDoctorDataJSONbyStation(string station_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationDoctorDataJSONbyStation(station_id, RequestID);
        }

        /// <summary>
        /// Reads the same station-doctor links from the doctor's side, keyed by doctor_id instead
        /// of station_id.
        /// </summary>
        [WebMethod]
        public string GetAllStationDoctorDataJSONbyDoctor(string doctor_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationDoctorDataJSONbyDoctor(doctor_id, RequestID);
        }

        /// <summary>
        /// Returns the full doctor list as serialized Mst_DoctorView objects for filling a picker.
        /// It is not limited to one station.
        /// </summary>
        [WebMethod]
        public List<Mst_DoctorView> GetAllDoctor(string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllDoctor(RequestID);
        }
        #endregion

        #region Station Location
        [WebMethod]
        public string DeleteStationLocation(string stationlocation_id, string user_id, string RequestID)
        {

            return Controller_EMR_StationRelation.DeleteStationLocation(stationlocation_id, user_id, RequestID);
        }

        /// <summary>
        /// isStockInOutwareHouse arrives as text and is forwarded unparsed. Its accepted values are
        /// whatever the controller expects.
        /// </summary>
        [WebMethod]
        public string SaveStationLocation(string stationlocation_id, string user_id, string station_id, string location_id, string isStockInOutwareHouse, string RequestID)

        {
            return Controller_EMR_StationRelation.SaveStationLocation(stationlocation_id, user_id, station_id, location_id, isStockInOutwareHouse, RequestID);
        }

        /// <summary>
        /// location_type is forwarded between station_id and RequestID. It lets one method list
        /// different kinds of linked locations for a station.
        /// </summary>
        [WebMethod]
        public string GetAllStationLocationDataJSONbyStation(string station_id, string location_type, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationLocationDataJSONbyStation(station_id, location_type, RequestID);
        }

        [WebMethod]
        public List<Mst_LocationView> GetAllLocation(string TownshipID, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllLocation(TownshipID, RequestID);
        }

        /// <summary>
        /// Adds StationID to the township filter of GetAllLocation. The extra argument lets the
        /// controller leave out locations already linked to that station.
        /// </summary>
        [WebMethod]
        public List<Mst_LocationView> GetAllUnusedLocations(string StationID, string TownshipID, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllUnusedLocations(StationID, TownshipID, RequestID);
        }

        [WebMethod]
        public List<Mst_LocationView> GetAllWard(string TownshipID, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllWard(TownshipID, RequestID);
        }

        /// <summary>
        /// Ward counterpart of GetAllUnusedLocations, taking the same StationID, TownshipID,
        /// RequestID order.
        /// </summary>
        [WebMethod]
        public List<Mst_LocationView> GetAllUnusedWards(string StationID, string TownshipID, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllUnusedWards(StationID, TownshipID, RequestID);
        }
        #endregion

        #region Station User
        [WebMethod]
        public string DeleteStationUser(string stationuser_id, string user_id, string RequestID)
        {

            return Controller_EMR_StationRelation.DeleteStationUser(stationuser_id, user_id, RequestID);
        }

        /// <summary>
        /// The parameter order is stationuser_id, station_id, user_id. In the other save methods
        /// user_id comes right after the link id, so callers copying one call to build another must
        /// reorder the arguments.
        /// </summary>
        [WebMethod]
        public string SaveStationUser(string stationuser_id, string station_id, string user_id, string RequestID)

        {
            return Controller_EMR_StationRelation.SaveStationUser(stationuser_id, station_id, user_id, RequestID);
        }

        [WebMethod]
        public string GetAllStationUserDataJSONbyStation(string station_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationUserDataJSONbyStation(station_id, RequestID);
        }

        /// <summary>
        /// The web method name differs from the controller method it calls
        /// (GetAllStationJSONbyUser). Renaming either one needs a matching change on the other
        /// side.
        /// </summary>
        [WebMethod]
        public string GetAllStationDataJSONbyUser(string sysuser_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationJSONbyUser(sysuser_id, RequestID);
        }

        /// <summary>
        /// Takes only RequestID and passes no user id, so the user in question is not chosen by
        /// anything in this call.
        /// </summary>
        [WebMethod]
        public string GetStationJSONbyUser(string RequestID)
        {
            return Controller_EMR_StationRelation.GetStationJSONbyUser(RequestID);
        }

        /// <summary>
        /// Routes to Controller_EMR_StationRelation, not to Controller_EMR_Station. A change to the
        /// station controller's GetAllStation therefore does not reach this endpoint.
        /// </summary>
        [WebMethod]
        public List<EMR_StationView> GetAllStation(string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStation(RequestID);
        }

        [WebMethod]
        public List<Sys_UserView> GetAllUser(string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllUser(RequestID);
        }

        #endregion

        #region Station Speciality
        [WebMethod]
        public string DeleteStationSpeciality(string stationspeciality_id, string user_id, string RequestID)
        {

            return Controller_EMR_StationRelation.DeleteStationSpeciality(stationspeciality_id, user_id, RequestID);
        }

        [WebMethod]
        public string SaveStationSpeciality(string stationspeciality_id, string user_id, string station_id, string speciality_id, string RequestID)

        {
            return Controller_EMR_StationRelation.SaveStationSpeciality(stationspeciality_id, user_id, station_id, speciality_id, RequestID);
        }

        [WebMethod]
        public string GetAllStationSpecialityDataJSONbyStation(string station_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationSpecialityDataJSONbyStation(station_id, RequestID);
        }

        /// <summary>
        /// Like GetAllStation above, this uses the relation controller's own speciality list rather
        /// than Controller_EMR_Speciality.
        /// </summary>
        [WebMethod]
        public List<EMR_SpecialityView> GetAllSpeciality(string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllSpeciality(RequestID);
        }

        /// <summary>
        /// Takes no speciality id, only the user, the station and RequestID. The set of
        /// specialities linked in bulk is chosen by the controller.
        /// </summary>
        [WebMethod]
        public string SaveStationSpeciality_All(string user_id, string station_id, string RequestID)
        {
            return Controller_EMR_StationRelation.SaveStationSpeciality_All(user_id, station_id, RequestID);
        }
        #endregion

        #region Station Item (Medical Item such as Lab, X-Ray etc)
        /// <summary>
        /// The parameter order is RequestID then ClinicTypeID. Items are filtered by clinic type,
        /// which is the same value SaveStationItem_All below receives.
        /// </summary>
        [WebMethod]
        public List<EMR_ItemVIew> GetAllItem(string RequestID, string ClinicTypeID)
        {
            return Controller_EMR_StationRelation.GetAllItem(RequestID, ClinicTypeID);
        }

        [WebMethod]
        public string GetAllStationItemDataJSONbyStation(string station_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetAllStationItemDataJSONbyStation(station_id, RequestID);
        }

        [WebMethod]
        public string SaveStationItem(string stationitem_id, string user_id, string station_id, string item_id, string RequestID)

        {
            return Controller_EMR_StationRelation.SaveStationItem(stationitem_id, user_id, station_id, item_id, RequestID);
        }

        [WebMethod]
        public string DeleteStationItem(string stationitem_id, string user_id, string RequestID)
        {

            return Controller_EMR_StationRelation.DeleteStationItem(stationitem_id, user_id, RequestID);
        }

        /// <summary>
        /// Takes only RequestID, like GetStationJSONbyUser, and returns the controller's string
        /// unchanged.
        /// </summary>
        [WebMethod]
        public string GetStationsByUserID(string RequestID)
        {
            return Controller_EMR_StationRelation.GetStationsByUserID(RequestID);
        }

        /// <summary>
        /// Bulk link of items for a station. clinic_type_id is forwarded so the linked set can
        /// follow the same clinic-type filter as GetAllItem.
        /// </summary>
        [WebMethod]
        public string SaveStationItem_All(string user_id, string station_id, string clinic_type_id, string RequestID)
        {
            return Controller_EMR_StationRelation.SaveStationItem_All(user_id, station_id, clinic_type_id, RequestID);
        }
        #endregion


        /// <summary>
        /// Returns a serialized EMR_StationLocationView. It looks up from a location to its station
        /// link, the reverse of the per-station location list.
        /// </summary>
        [WebMethod]
        public EMR_StationLocationView GetStationByLocationID(string location_id, string RequestID)
        {
            return Controller_EMR_StationRelation.GetStationByLocationID(location_id, RequestID);
        }


    }
}
