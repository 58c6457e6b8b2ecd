/*
 * Manages help-desk access records for users. It checks help-desk logins, inserts access rows, and
 * switches rows off by setting IsActive to NULL. An access counts as active only while IsActive is
 * true and ExpieryAccess is not earlier than now, so either a reset or expiry ends it. Write
 * methods report their outcome as a string, "success" or the exception message, instead of
 * throwing. getDetail builds contact details from the user record of a follow-up consultant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MELTAFEN;
using MELTAFEN.Data;
using MELTAFEN.Models;
using ZentaVik;
using STPSessionHelper;
using ObbeMex;
using TalviNex.Model;
using VALDEDOR.Users;

namespace VALDEDOR
{
    public static class HelpDeskDetailBL
    {
        public static spCheckHelpDeskLoginDetail_Result CheckHelpDeskLoginDetail(string UserName, string Password)
        {
            
            using (STPEntities context = new STPEntities())
            {                
                // Returns the first row the call yields, or null when the credentials match none.
                return context.spCheckHelpDeskLoginDetail(UserName, Password).FirstOrDefault();
            }
        }

        public static string Insert(HelpDeskDetail ObjHelpDesk)
        {
            try
            { 
                using (STPEntities context = new STPEntities())
                {
                    ObjHelpDesk.CreatedOn = DateTime.Now;
                    context.HelpDeskDetail.Add(ObjHelpDesk);
                    context.SaveChanges();
                    return "success";
                }
            }
            catch(Exception ex)
            { 
                // Callers must compare the returned string with "success"; any other value is the
                // error message.
                return ex.Message;
            }
        }
        public static string ResetHelpDeskDetailByUserId(int UserId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Only rows still flagged active change; rows already NULL are left as they
                    // are.
                    context.ExecuteStoreCommand("UPDATE HelpDeskDetail SET IsActive = NULL where UserId = '" + UserId.ToString() + "' AND IsActive = 1");
                    context.SaveChanges();
                    return "success";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string GetPasswordsalt(Guid? UserUniqueID)
        {
            using (STPEntities context = new STPEntities())
            {
                // Yields null when no membership row has this id.
                return context.aspnet_Membership.Where(x => x.UserId == UserUniqueID).Select(x => x.PasswordSalt).FirstOrDefault();
            }

        }

        public static string DisableHelpDeskAccessById(int UserId,int HelpDeskId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Narrower than the reset above: only the one active row with this HelpDeskId
                    // for the user is switched off.
                    context.ExecuteStoreCommand("UPDATE HelpDeskDetail SET IsActive = NULL where UserId = '" + UserId.ToString() + "' AND IsActive = 1 AND HelpDeskId = "+ HelpDeskId.ToString());
                    context.SaveChanges();
                    return "success";
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static List<HelpDeskDetail> GetHelpdeskActiveAccessbyUserId(int UserId)
        {
            // Returns null, not an empty list, when the query fails.
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    // Now is read once into dt, so the query compares against a single timestamp.
                    // An access expiring at 10:00 is still listed at 10:00 and gone a moment
                    // later.
                    var dt = DateTime.Now;
                    return context.HelpDeskDetail.Where(h => h.UserId == UserId && (h.ExpieryAccess >= dt) && h.IsActive == true).ToList();
                }
            }
            catch (Exception) { return null; }
        }

        public static int GetNoOfHelpdeskActiveAccessbyUserId(int UserId)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var dt = DateTime.Now;
                    // Any failure returns 0, the same as a user with no active access, so the
                    // count cannot signal an error.
                    return context.HelpDeskDetail.Where(h => h.UserId == UserId && (h.ExpieryAccess >= dt) && h.IsActive == true).ToList().Count;
                }
            }
            catch (Exception) { return 0; }
        }

        public static HelpdeskNew getDetail(int FollowupConsultantID)
        {
            try
            {
                HelpdeskNew helpdeskNew = new HelpdeskNew();
                // When no user has this id, the result is an empty HelpdeskNew rather than null.
                var user = UsersBL.FetchUserById(FollowupConsultantID);
                if (user != null)
                {
                    helpdeskNew.Email = user.Email;
                    helpdeskNew.MobileNumber = user.Mobile;
                    helpdeskNew.PhoneNumber = user.Phone;
                    // A missing FirstName still leaves the joining space, e.g. " Smith".
                    helpdeskNew.UserName = user.FirstName + " " + user.LastName;
                }
                return helpdeskNew;
            }
            catch (Exception ex)
            {
                // The rethrown exception carries only the message, not the original type or inner
                // exception.
                throw new Exception(ex.Message.ToString());
            }
        }

    }
}
