using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.Master.LINQS
{
    [Table(Name = "dbo.Mst_Contract")]
    public partial class Mst_Contract
    {
    }

    [Table(Name = "dbo.Mst_ContractView")]
    public partial class Mst_ContractView
    {
    }
}
