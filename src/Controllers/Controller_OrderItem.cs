/*
 * Looks up and soft-deletes order items through a LINQ to SQL data context, only matching rows
 * whose Active flag is true; each method opens its own context.
 */
using BRARETRO.Modules.EMR.LINQs;
using System;
using System.Linq;

namespace BRARETRO.Modules.EMR.Controllers
{
    public partial class Controller_OrderItem
    {
        public static EMR_OrderItemView GetItem(String item_id, string RequestID)
        {
            LINQ_BillingDataContext d = new LINQ_BillingDataContext(); //connect with sql
            // Returns null when no active item has this ID.
            return d.EMR_OrderItemViews.Where(c => c.OrderItemID == item_id && c.Active == true).FirstOrDefault();
        }


        /// <summary>
        /// Reports the outcome as a string prefixed "Success~" or "Error~", with the exception
        /// message after the tilde on failure.
        /// </summary>
        public static String DeleteOrderItem(string order_item_id, string user_id, string RequestID)
        {
            LINQ_BillingDataContext d = new LINQ_BillingDataContext();
            EMR_OrderItem i;

            String o = "";
            try
            {

                i = new EMR_OrderItem();
                i = d.EMR_OrderItems.Where(c => c.OrderItemID == order_item_id && c.Active == true).FirstOrDefault();
                if (i == null)
                {
                    o = "Error~We can't find";

                    return o;
                }
                else
                {
                    // Soft delete: the row stays, but clearing Active hides it from both lookups
                    // here.
                    i.Active = false;
                    i.ModifiedOn = DateTime.Now;
                    i.ModifiedBy = user_id;
                    i.LastAction = Guid.NewGuid().ToString();
                    //save all
                    d.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                };

                o = "Success~";
            }
            catch (Exception ex)
            {
                o = "Error~" + ex.Message;
            }

            return o;
        }


    }
}
