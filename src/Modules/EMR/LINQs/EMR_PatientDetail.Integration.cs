using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    // Columns of the patient record that the SSB look-ups and the data transfer write (ControllerSSBAPICall, Controller_DataIntegration).
    public partial class EMR_PatientDetail
    {
        [Column] public string NameMyanmar { get; set; }
        [Column] public string ProfileURL { get; set; }
    }
}
