/*
 * Reads and writes Department rows through the STPEntities context, and each static method opens
 * and disposes its own context. The read methods return entities after their context is gone.
 * Update and Delete load the row with FetchById, which uses a separate context, and then attach it
 * to a new context before changing or removing it.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Departments
{
    public class DepartmentBL
    {

        public static List<Department> FetchAllActive()
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.Department.Where(c => c.IsActive == true).ToList();
            }
        }

        public static Department FetchById(int DepartmentId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // SingleOrDefault gives null when no row has this id and throws if more than one
                // does.
                return entity.Department.Where(c => c.DepartmentId == DepartmentId).SingleOrDefault();
            }
        }

        public static List<Department> FetchByCorporateId(int CorporateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Only active rows for the corporate are kept, sorted by name.
                return entity.Department.Where(c => c.CorporateId == CorporateId && c.IsActive == true).OrderBy(c => c.DepartmentName).ToList();
            }
        }

        public static Department FetchByCorporateIdAndDepartment(int CorporateId, string DepartmentName)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Lowering both sides makes the name match case-insensitive. Inactive rows can
                // match too, and the first match wins.
                return entity.Department.Where(c => c.CorporateId == CorporateId && c.DepartmentName.ToLower() ==  DepartmentName.ToLower()).FirstOrDefault();
            }
        }

        public static Department FetchByDepartment(string DepartmentName)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.Department.Where(c => c.DepartmentName.ToLower() == DepartmentName.ToLower()).FirstOrDefault();
            }
        }

        public static void ChangeDepartmentActivation(bool Status, int ServiceRuleId)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Status picks whether IsActive is written as 1 or 0. ServiceRuleId is compared
                // with DepartmentId.
                if (Status == true)
                {
                    entity.ExecuteStoreCommand("update Department set IsActive=1 where DepartmentId='" + ServiceRuleId.ToString() + "'");

                }
                else
                {
                    entity.ExecuteStoreCommand("update Department set IsActive=0 where DepartmentId='" + ServiceRuleId.ToString() + "'");
                }

                // The store command has already run at this point, so this context holds no
                // tracked changes for SaveChanges to write.
                entity.SaveChanges();
            }
        }

        public static void Insert(Department objDepartment)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    entity.Department.Add(objDepartment);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                // Only the message is passed on, so the original exception type and stack trace
                // are lost to callers.
                throw new Exception(ex.Message);
            }
        }

        public static void Update(Department objServiceRule)
        {
            using (STPEntities entity = new STPEntities())
            {
                // The row comes from another context, so this one does not track it until Attach.
                // An unknown id yields null here.
                var obj = FetchById(objServiceRule.DepartmentId);

                entity.Department.Attach(obj);

                // Only these fields are copied from the argument, and DepartmentId stays as
                // loaded.
                obj.CorporateId = objServiceRule.CorporateId;
                obj.DepartmentName = objServiceRule.DepartmentName;
                obj.prefix = objServiceRule.prefix;
                obj.ReportingTo = objServiceRule.ReportingTo;
                obj.ApproveBy = objServiceRule.ApproveBy;
                obj.IsActive = objServiceRule.IsActive;
                obj.CRCUser = objServiceRule.CRCUser;
                // Update marks the entity modified, so SaveChanges writes all of its columns.
                entity.Department.Update(obj);
                entity.SaveChanges();
            }
        }

        public static void Delete(int DepartmentId)
        {
            // A missing id makes the method do nothing.
            var obj = FetchById(DepartmentId);

            if (obj != null)
            {
                using (STPEntities entity = new STPEntities())
                {
                    // The detached entity must be tracked before Remove can schedule its deletion.
                    entity.Department.Attach(obj);
                    entity.Department.Remove(obj);
                    entity.SaveChanges();
                }
            }
        }
    }
}
