using System;
using System.Data.Linq.Mapping;

namespace BRARETRO.Modules.EMR.LINQs
{
    [Table(Name = "dbo.EMR_OrderForAllDataView")]
    public partial class EMR_OrderForAllDataView
    {
    }
}
