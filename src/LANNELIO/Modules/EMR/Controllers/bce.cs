namespace BRARETRO.Modules.EMR.Controllers
{
    // One row of a capitation drug Excel import: its cells and the item and unit it makes.
    public class bce
    {
        public string[] excelData;
        public int columnIndex_forGenericName;
        public int columnIndex_forItemUnit;
        public int columnIndex_forClinicName;
        public string item_id;
        public string unit_id;
    }
}
