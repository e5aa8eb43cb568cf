/*
 * Records column-level edits. For each changed member of a LINQ to SQL entity it queues one
 * SysUpdateLog row in a new system data context, then submits them all together. It reports the
 * outcome as a boolean instead of throwing. Callers take the list from Table.GetModifiedMembers
 * before their own SubmitChanges, while the original values are still tracked.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;

namespace BRARETRO.Controllers
{
    public class Controller_SystemLog
    {
        // Writes one change-log row per modified member of the record.
        public static bool WirteUpdateLog(List<ModifiedMemberInfo> modified_members, string record_id, string user_id)
        {
            try
            {
                LINQ_SYSTEMDataContext dob = new LINQ_SYSTEMDataContext();
                foreach (ModifiedMemberInfo m in modified_members)
                {
                    // TableName and ColumnName come from the member's reflection info, so they are
                    // the entity class and property names. OldValue and NewValue are their string
                    // forms.
                    dob.SysUpdateLogs.InsertOnSubmit(new SysUpdateLog
                    {
                        LogID = Guid.NewGuid().ToString(),
                        RecordID = record_id,
                        TableName = m.Member.DeclaringType.Name,
                        ColumnName = m.Member.Name,
                        OldValue = Convert.ToString(m.OriginalValue),
                        NewValue = Convert.ToString(m.CurrentValue),
                        CreatedBy = user_id,
                        CreatedOn = DateTime.Now
                    });
                }
                // A single SubmitChanges writes every queued row. An empty list submits nothing
                // and still returns true.
                dob.SubmitChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
