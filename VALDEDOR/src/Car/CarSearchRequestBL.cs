/*
 * Stores a car search as a Car_Request row and fills in extra details on the search object.
 * SaveCarRequest copies the search fields and joins each date with its time string. It writes the
 * joined values back into the search object and saves the row. Then it looks up the preferred
 * company codes through FetchByCarCodes to build a readable list of company names on that same
 * object. FetchByCarCodes opens its own context and filters by the current language, so a name
 * comes back only for a company listed in that language.
 */
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex.Car;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALDEDOR.Car
{
    public class CarSearchRequestBL
    {
        public static List<Car_Companies> FetchByCarCodes(List<string> CarCodes)
        {
            using (var ctx = new STPEntities())
            {
                int _languageId = CommonBL.GetLanguageId();

                // Contains on the local list becomes an IN filter, so codes must match exactly as
                // given, and an empty list returns no companies.
                return ctx.Car_Companies.Where(c => CarCodes.Contains(c.CompanyCode) && c.LanguageId == _languageId).ToList();
            }
        }

        public static void SaveCarRequest(Car_Search_RQ objCar_Search_RQ)
        {
            using (var ctx = new STPEntities())
            {

                Car_Request objcar_Request = new Car_Request();

                objcar_Request.IPAddress = Utility.GetClientIPAddress();


                objcar_Request.PickUpLocation = objCar_Search_RQ.PickUpLocation;
                objcar_Request.DropOffLocation = objCar_Search_RQ.DropOffLocation;

                // A default DateTime has the time 00:00:00, so a missing pickup time gives
                // midnight on the pickup date. Only the hour, minute and second of the parsed text
                // are kept, so "14:30" gives 14:30:00. DateTime.Parse throws on text it cannot
                // read, before anything is saved.
                DateTime time = new DateTime();

                if (!string.IsNullOrEmpty(objCar_Search_RQ.PickUpTime))
                {
                    time = DateTime.Parse(objCar_Search_RQ.PickUpTime);
                }
                objcar_Request.PickUpOn = new DateTime(objCar_Search_RQ.PickUpDate.Year, objCar_Search_RQ.PickUpDate.Month, objCar_Search_RQ.PickUpDate.Day, time.Hour, time.Minute, time.Second);
                // Writes the combined value back, so whoever holds the search object sees the
                // pickup date with its time.
                objCar_Search_RQ.PickUpDate = objcar_Request.PickUpOn;

                // Drop-off follows the same rule: with no time string it becomes midnight on the
                // drop-off date.
                DateTime time1 = new DateTime();
                if (!string.IsNullOrEmpty(objCar_Search_RQ.DropOffTime))
                {
                    time1 = DateTime.Parse(objCar_Search_RQ.DropOffTime);
                }
                objcar_Request.DropOffOn = new DateTime(objCar_Search_RQ.DropOffDate.Year, objCar_Search_RQ.DropOffDate.Month, objCar_Search_RQ.DropOffDate.Day, time1.Hour, time1.Minute, time1.Second);
                objCar_Search_RQ.DropOffDate = objcar_Request.DropOffOn;

                objcar_Request.PreferedCarCompanies = objCar_Search_RQ.PreferedCarCompnay;
                objcar_Request.CarClass = objCar_Search_RQ.CarClass;
                objcar_Request.CarType = objCar_Search_RQ.CarType;
                objcar_Request.TransmissionType = objCar_Search_RQ.Transmission;
                objcar_Request.Title = objCar_Search_RQ.Title;
                objcar_Request.Gender = objCar_Search_RQ.Gender;
                objcar_Request.FirstName = objCar_Search_RQ.FirstName;
                objcar_Request.LastName = objCar_Search_RQ.LastName;
                objcar_Request.DOB = objCar_Search_RQ.DateOfBirth;
                objcar_Request.Email = objCar_Search_RQ.Email;
                objcar_Request.Phone_CountryCode = objCar_Search_RQ.Phone_CountryCode;
                objcar_Request.Phone_AreaCode = objCar_Search_RQ.Phone_AreaCode;
                objcar_Request.Phone_PhoneNumber = objCar_Search_RQ.Phone_PhoneNumber;

                ctx.Car_Request.Add(objcar_Request);
                // The request row is saved before the company names are looked up, so a failure in
                // the lookup below leaves the saved row in place.
                ctx.SaveChanges();
                if (objCar_Search_RQ.PreferedCarCompnay != null)
                {
                    // Split keeps any spaces around the codes, so each piece is matched exactly as
                    // written between the commas.
                    List<Car_Companies> objcar = FetchByCarCodes(objCar_Search_RQ.PreferedCarCompnay.Split(',').ToList());
                    foreach (var car in objcar)
                    {
                        var code = car.CompanyCode;
                        try
                        {
                            // Appends each found name followed by ", ", so codes A and B give
                            // "NameA, NameB, " after any existing text. If the lookup for a code
                            // does not yield exactly one company, the exception is caught, that
                            // company is left out and the loop goes on.
                            objCar_Search_RQ.PreferedCarCompnayName = objCar_Search_RQ.PreferedCarCompnayName + objcar.Where(c => c.CompanyCode.Trim() == code).SingleOrDefault().CompnayName + ", ";
                        }
                        catch (Exception) { }
                    }

                }
            }

        }
    }
}
