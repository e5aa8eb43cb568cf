namespace BRARETRO.Modules.EMR.LINQs
{
    // Tables that the Master contract controller (Controller_MstContract) reads through LINQ_EMRDataContext.
    public partial class LINQ_EMRDataContext
    {
        public System.Data.Linq.Table<EMR_ItemVIew> EMR_ItemVIews { get { return this.GetTable<EMR_ItemVIew>(); } }
    }
}
