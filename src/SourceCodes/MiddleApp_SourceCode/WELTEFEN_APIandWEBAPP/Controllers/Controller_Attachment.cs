/*
 * Deletes an active image row together with its file on disk, and lists the newest active images
 * for a record as ID and name pairs. Each method opens its own LINQ to SQL data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARETRO.Modules.SYSTEM.LINQS;

namespace BRARETRO.Controllers {
    public class Controller_Attachment {
        /// <summary>
        /// Returns "success" after deleting, the exception message on any failure, or an empty
        /// string when no active image has this ID.
        /// </summary>
        public static string deleteAttachment(string AttachmentID) {
            string ret = "";
            try {
                LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
                SysImage imageModel = db.SysImages.Where(c => c.Active == true && c.ImageID == AttachmentID).FirstOrDefault();

                if (imageModel != null) {
                    // The file is removed first, so if that throws, the catch returns the message
                    // and the database row stays.
                    System.IO.File.Delete(imageModel.ImagePath);

                    db.SysImages.DeleteOnSubmit(imageModel);
                    db.SubmitChanges();
                    ret = "success";
                }
            }
            catch (Exception ex) {
                ret = ex.Message;
            }
            return ret;
        }

        public static List<object> getAllAttachment(string record_type, string record_id) {
            List<object> _ret = new List<object>();
            LINQ_SYSTEMDataContext db = new LINQ_SYSTEMDataContext();
            List<Attachment> _listAttachementModel = new List<Attachment>();
            // At most six rows come back, newest ModifiedOn first; an unmatched RefID gives an
            // empty list.
            List<SysImage> _listImageModel = db.SysImages.Where(c => c.Active == true && c.RefID == record_id).OrderByDescending(c => c.ModifiedOn).Take(6).ToList();
            foreach (SysImage _imageModel in _listImageModel) {
                Attachment _attachementModel = new Attachment {
                    ImageURLID = _imageModel.ImageID,
                    ImageURL = _imageModel.ImageName
                };
                _listAttachementModel.Add(_attachementModel);
            }
            _ret.AddRange(_listAttachementModel);
            return _ret;
        }

        public class Attachment {
            public string ImageURLID { set; get; }
            public string ImageURL { set; get; }
        }
    }
}
