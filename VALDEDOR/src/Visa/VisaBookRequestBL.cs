/*
 * Builds the JSON payload for a visa booking from stored booking data. It loads the booking master
 * and its non-voided passengers, and copies booking-level fields into a search request and a
 * contact request. For each passenger it copies personal, passport, address and lookup-id fields.
 * It also reads that passenger's uploaded files from the VisaDocuments folder under wwwroot and
 * embeds each one as a base64 data URI. All of this is wrapped in a VisaBookingModel and returned
 * as indented JSON, with no state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Visa;
using ZentaVik;

namespace VALDEDOR.Visa
{
    public class VisaBookRequestBL
    {
        public static string VisabookingRequest(int bookingid)
        {
            // Nearly every later field read goes through bookmaster, so the booking for this id
            // must exist.
            BookMaster bookmaster = BookingBL.BookMastersByID(bookingid);
            // Keeps only passengers whose VoidedRefNo is null or 0. The filter is lazy and runs
            // when the passenger loop enumerates it. When the fetch itself returns null, the
            // null-conditional yields null and the loop has no sequence to walk.
            var paxdetailsmaster = BookingBL.FetchBooking_PaxDetails(bookingid)?.Where(x => x.VoidedRefNo == null || x.VoidedRefNo == 0);
            var bookingdocumentsdetails = BookingBL.FetchBookPaxDocumentDetailsByBookingID(bookingid);

            var visaBookingModel = new VisaBookingModel();

            // A null travel date becomes DateTime.MinValue and a null visa type id becomes 0, so
            // the request always carries concrete values.
            var visaSearchRequest = new VisaSearchRequestDto
            {
                locale = "en",
                ResidenceCountry = bookmaster.visa_CountryOfResidence,
                Destination = bookmaster.Visa_Destination,
                VisaDepartureDate = bookmaster.TravelDate ?? DateTime.MinValue,
                VisaTypeId = bookmaster.VisaTypeMasterID ?? 0,
                VisaType = bookmaster.Visa_VisaType,
                VMSFeeid = Convert.ToInt32(bookmaster.VMSFeeId),
                NumberOfAdult = bookmaster.AdultCount,
                NumberOfChild = bookmaster.ChildCount,
                VisaVerificationType = bookmaster.VisaVerificationType,
                ApplicationNo = bookmaster.Visa_ApplicationNo,
                VisaDownload = bookmaster.Visa_Download
            };

            visaBookingModel.visaSearchRequest = visaSearchRequest;


            // Contact and sales-category data come from the booking, not from a passenger, and
            // OutStationBookingid carries the booking's own id.
            var passengerDetailsRequest = new PassengerDetailsRequestDto
            {
                Email = bookmaster.EmailAddress,
                Phone_PhoneNumber = bookmaster.ContactNo,
                VisaSalesMainCategory=bookmaster.VisaSalesMainCategory,
                VisaSalesSubCategory=bookmaster.VisaSalesSubCategory,
                ParentVMSFileNo=bookmaster.ParentVMSFileNo,
                OutStationBookingid= bookmaster.BookingId,
                ParentVisaBookingCountry=bookmaster.ParentVisaBookingCountry
            };

            // Prepare PassengerDetails list
            var passengerDetailsList = new List<VisaPassengerDto>();

            foreach (var paxMaster in paxdetailsmaster)
            {
                var passenger = new VisaPassengerDto();
                // Type is set only when the stored string parses as an En_PaxType. Otherwise it
                // keeps the DTO's default value.
                if (Enum.TryParse(paxMaster.Type, out En_PaxType paxType))
                { passenger.Type = paxType; }
                passenger.FirstName = paxMaster.FirstName;
                passenger.SurName = paxMaster.LastName;
                passenger.MiddleName = paxMaster.MiddleName;
                passenger.LastName= paxMaster.LastName;
                passenger.Title = paxMaster.Title;

                passenger.PreviousNationalityCountry = paxMaster.PreviousNationality;
                // DateOfBirth and the two document dates are set only when a value is stored, and
                // otherwise keep the DTO defaults.
                if (paxMaster.DOB != null) { passenger.DateOfBirth = paxMaster.DOB.Value; }

                passenger.Email = paxMaster.Email;
                if (!string.IsNullOrEmpty(paxMaster.Phone))
                {
                    // Strips every non-digit, so "+971 (50) 123-4567" becomes "971501234567", and
                    // that digits-only string is what gets stored.
                    var phoneNumber = new string(paxMaster.Phone.Where(char.IsDigit).ToArray());

                    // Check if the cleaned phone number has more than 5 digits
                    if (phoneNumber.Length > 5)
                    {
                        passenger.Phone_PhoneNumber = phoneNumber;
                    }
                    else
                    {
                        passenger.Phone_PhoneNumber = phoneNumber;
                    }
                }
                passenger.PassportNumber = paxMaster.DocumentNumber;
                passenger.DocumentNationalityCountry = paxMaster.DocumentNationality;
                passenger.DocumentIssueCountry = paxMaster.DocumentCountry;
                passenger.DocumentIssuePlace = paxMaster.DocumentIssuePlace;
                if (paxMaster.DocumentIssueDate.HasValue) { passenger.DocumentIssueDate = paxMaster.DocumentIssueDate.Value; }
                if (paxMaster.DocumentExpireDate.HasValue) { passenger.DocumentExpireDate = paxMaster.DocumentExpireDate.Value; }

                passenger.Visa_AttachmentHotelReservation = paxMaster.Visa_AttachmentHotelReservation;
                passenger.Visa_AttachmentReturnAirTicket = paxMaster.Visa_AttachmentReturnAirTicket;
                passenger.AttachmentExtra_ChildDOB = paxMaster.Visa_ChildDOBCert_Attachment;
                passenger.AttachmentExtra_ParentPass = paxMaster.Visa_ChildParentPassport_Attachment;

                // A missing ProfileId becomes 0, and a null attachment-verified flag becomes
                // false.
                passenger.ProfileId = paxMaster.ProfileId ?? 0;
                passenger.Gender = paxMaster.Gender;
                passenger.Address = paxMaster.Address;
                passenger.Emirate = paxMaster.Visa_Emirate;
                passenger.City = paxMaster.Visa_InsideCity;
                passenger.Area = paxMaster.Visa_InSideArea;
                passenger.Building_Villa = paxMaster.Visa_InSideBuildingVilla;
                passenger.Street = paxMaster.Visa_InSideStreet;
                passenger.Floor = paxMaster.Visa_InSideFloor;
                passenger.Flat_Villano = paxMaster.Visa_InSideFlatVillaNo;
                passenger.OutCity = paxMaster.Visa_OutSideCity;
                passenger.OutAddress = paxMaster.Visa_OutSideAddress;
                passenger.MotherName = paxMaster.MotherName;
                passenger.FatherName = paxMaster.FatherName;
                passenger.FirstNameAR = paxMaster.FirstNameAR;
                passenger.MiddleNameAR = paxMaster.MiddleNameAR;
                passenger.SurNameAR = paxMaster.LastNameAR;
                passenger.BirthPlaceAR = paxMaster.BirthPlaceAR;
                passenger.DocumentIssuePlaceAR = paxMaster.DocumentIssuePlaceAR;
                passenger.MotherNameAR = paxMaster.MotherNameAR;
                passenger.FatherNameAR = paxMaster.FatherNameAR;
                passenger.MaritalStatus = paxMaster.Visa_MaritalStatus;
                passenger.Religion = paxMaster.Visa_Religion;
                passenger.Education = paxMaster.Visa_Education;
                passenger.Profession = paxMaster.Visa_Profession;
                passenger.BirthCountry = paxMaster.Visa_BirthCountry;
                passenger.BirthPlace = paxMaster.Visa_BirthPlace;
                passenger.Relationship = paxMaster.Visa_Relationship;
                passenger.IsAttachmentVerified = paxMaster.IsAttachmentVerficied ?? false;
                passenger.VisaCurrentFileNo = paxMaster.VisaCurrentFileNo;
                // The same stored file number fills both VisaCurrentFileNo and VMS_FileNO.
                passenger.VMS_FileNO = paxMaster.VisaCurrentFileNo;
                passenger.VisaParentRefNo = paxMaster.VisaParentRefNo;
                passenger.Visa_Faith = paxMaster.Visa_Faith;


                passenger.Visa_Gender_GenericID = paxMaster.Visa_Gender_GenericID;
                passenger.Visa_Education_GenericID = paxMaster.Visa_Education_GenericID;
                passenger.Visa_Profession_GenericID = paxMaster.Visa_Profession_GenericID;
                passenger.Visa_MaritalStatus_GenericID = paxMaster.Visa_MaritalStatus_GenericID;
                passenger.Visa_Nationality_GenericID = paxMaster.Visa_Nationality_GenericID;
                passenger.Visa_Religion_GenericID = paxMaster.Visa_Religion_GenericID;
                passenger.Visa_Faith_GenericID = paxMaster.Visa_Faith_GenericID;
                passenger.Visa_PassportType_GenericID = paxMaster.Visa_PassportType_GenericID;
                passenger.Visa_Relationship_GenericID = paxMaster.Visa_Relationship_GenericID;
                // Document rows are fetched per passenger by PaxId, one call per loop pass.
                var Documents = BookingBL.bookPaxDocumentDetailsList(paxMaster.PaxId);

                // Resolves to ContentRootPath/wwwroot/VisaDocuments, and the stored DocumentURL is
                // joined onto it as a file name.
                string uploadFolder = System.IO.Path.Combine(
                              HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot", "VisaDocuments");
                List<VisaAttachmentDto> attachments = new List<VisaAttachmentDto>();
                foreach (var doc in Documents)
                {
                    string fileName = doc.DocumentURL;
                    string filePath = System.IO.Path.Combine(uploadFolder, fileName);

                    // Rows whose file is not on disk are skipped without error, so a passenger can
                    // end up with fewer attachments than document rows, or none.
                    if (System.IO.File.Exists(filePath))
                    {
                        // Read the file
                        byte[] fileBytes = System.IO.File.ReadAllBytes(filePath);
                        // Get file extension to determine MIME type
                        string extension = System.IO.Path.GetExtension(filePath).TrimStart('.');
                        string mimeType;
                        // Only the lowercased extension drives the MIME choice, so "Scan.JPG" maps
                        // to image/jpeg. The Extension field below still keeps the original "JPG".
                        switch (extension.ToLower())
                        {
                            case "jpg":
                                mimeType = "image/jpeg";
                                break;
                            case "jpeg":
                                mimeType = "image/jpeg";
                                break;

                            case "png":
                                mimeType = "image/png";
                                break;

                            case "pdf":
                                mimeType = "application/pdf";
                                break;

                            default:
                                mimeType = "application/octet-stream"; // Fallback for unknown types
                                break;
                        }

                        // Convert to Base64
                        string base64String = Convert.ToBase64String(fileBytes);
                        // Produces a data URI such as "data:image/png;base64,..." so the file
                        // content travels inline in the JSON.
                        string base64Image = $"data:{mimeType};base64,{base64String}";

                        // Type is derived from DocName through
                        // Utility.RemoveSpecialCharactersAndSpacesFromString.
                        var attachment = new VisaAttachmentDto
                        {
                            Source = base64Image,
                            GenericDocumentId = doc.GenericDocumentId,
                            DocumentName=doc.DocName,
                            Extension=extension,
                            Type= Utility.RemoveSpecialCharactersAndSpacesFromString(doc.DocName.ToString())
                        };

                        attachments.Add(attachment);
                    }

                }
                // Assign the attachments to your DTO
                passenger.UploadAttachments = attachments;
                passengerDetailsList.Add(passenger); // Add to the passenger list
            }

            // Add passenger details to passengerDetailsRequest
            passengerDetailsRequest.PassengerDetails = passengerDetailsList;

            // Add passengerDetailsRequest to visaBookingModel
            visaBookingModel.passengerDetailsRequest = passengerDetailsRequest;

            // The indented Newtonsoft serialization of the whole model is the method's only
            // output.
            return Newtonsoft.Json.JsonConvert.SerializeObject(visaBookingModel, Newtonsoft.Json.Formatting.Indented);
        }
    }
}
