/*
 * Exposes two POST endpoints that send an uploaded passport image to the Gemini generateContent
 * API and return what it produces. Both read their settings through Shared.Value and check the
 * APIAuthKey header against a configured key. Both copy the upload to a temporary file, get a
 * base64 string through ConvertImageToBase64, and post a JSON body built from anonymous objects.
 * The details endpoint picks a front-side or back-side request by a form flag and passes the reply
 * text to GetPassportDataRS_New, which maps it onto FrontPassportDetails or BackPassportDetails,
 * strips a few punctuation characters with RemoveSpecialCharactersFromOCR and fills the AR fields.
 * The image endpoint returns the first inline image in the reply, with its MIME type and its size
 * in kilobytes.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using VALDEDOR;
using TalviNex;
using ZendeFen.Models;
using ObbeMex;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace ZendeFen.Controllers.ApiController
{
    /// <summary>
    /// The route puts the action name in the path, so the endpoints are reached as
    /// api/VisaOCR/GetPassportDetailsFromGemini and api/VisaOCR/GetPassportImageWithBgFromGemini.
    /// </summary>
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class VisaOCRController : Controller
    {
        /// <summary>
        /// Reads the file and the side flag from multipart form data; frontAttachment defaults to
        /// true when the form omits it, so a request without the flag is handled as a front page.
        /// AllowAnonymous takes the action out of authorization policies, and access is decided by
        /// the header check below. Results: 401 on a wrong key, 400 on an empty upload or a
        /// non-success API reply, 500 on any exception after the key check, otherwise 200 with an
        /// ApiResponseModel whose Response can still be null.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> GetPassportDetailsFromGemini([FromForm] IFormFile attachmentFile, [FromForm] bool frontAttachment = true)
        {
            // Each setting is read twice, once for the null test and once for the value, so a
            // missing setting becomes an empty string instead of null.
            string _authkey = Shared.Value("Visa_Apiauthkey") == null ? "" : Shared.Value("Visa_Apiauthkey");
            string _GBaseUrl = Shared.Value("Gemini_BaseUrl") == null ? "" : Shared.Value("Gemini_BaseUrl");
            string _GAIModal = Shared.Value("Gemini_AIModal") == null ? "" : Shared.Value("Gemini_AIModal");
            string _GApiKey = Shared.Value("Gemini_ApiKey") == null ? "" : Shared.Value("Gemini_ApiKey");
            string _GFrontInstruction = Shared.Value("Gemini_FrontSidePassportInstruction") == null ? "" : Shared.Value("Gemini_FrontSidePassportInstruction");
            string _GBackInstruction = Shared.Value("Gemini_BackSidePassportInstruction") == null ? "" : Shared.Value("Gemini_BackSidePassportInstruction");
            // The model name and API key are joined into the URL; with base URL B, model M and key
            // K the result has the form B/M:generateContent?key=K, so B must not end in a slash
            // and M is the bare model name.
            string requestUrl = $"{_GBaseUrl}/{_GAIModal}:generateContent?key={_GApiKey}";
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var Status = "Failed";
            var headers = HttpContext.Request.Headers;
            // The header value is a StringValues compared with the configured string, ordinally
            // and case-sensitively, so the header must carry exactly that one value; a header sent
            // twice with two values does not match.
            if (headers["APIAuthKey"] != _authkey)
            {
                Status = "Invalid authentication key.";
                var _err = new
                {
                    Msg = Status,
                    StatusCode = System.Net.HttpStatusCode.Unauthorized
                };
                stopwatch.Stop();
                return Unauthorized(_err);
            }
            try
            {
                string mimeType;
                string base64String;
                // Checked inside the try but before any file work, so an absent or zero-byte
                // upload gets a 400 whose body also has a Status field, a different shape from the
                // 401 body above.
                if (attachmentFile == null || attachmentFile.Length == 0)
                {
                    var _err = new
                    {
                        Msg = "File not found. Please upload a valid file.",
                        Status = "Failed",
                        StatusCode = System.Net.HttpStatusCode.BadRequest
                    };
                    stopwatch.Stop();
                    return BadRequest(_err);
                }
                // GetTempFileName creates an empty file and returns its path; FileMode.Create then
                // overwrites it with the upload. The finally deletes the file whether copying or
                // reading succeeds or throws, and an exception from either still reaches the outer
                // catch as a 500.
                string tempFilePath = Path.GetTempFileName();
                try
                {
                    using (var stream = new FileStream(tempFilePath, FileMode.Create))
                    {
                        await attachmentFile.CopyToAsync(stream);
                    }
                    // The image is held in memory twice, as bytes and as base64 text about four
                    // thirds their size; a 300 KB upload gives roughly 400 KB of text in the
                    // request body.
                    base64String = ConvertImageToBase64(tempFilePath);
                }
                finally
                {
                    System.IO.File.Delete(tempFilePath);
                }
                // The content type sent with the upload is passed on unchanged as the inline
                // data's MIME type.
                mimeType = attachmentFile.ContentType;
                // Front-side request: the fixed user prompt plus the image, the front-side system
                // instruction from settings, and a schema for an object response.passport_details.
                // With responseMimeType application/json and a responseSchema the API returns JSON
                // as text in the reply's first part, which is why GetPassportDataRS_New parses
                // that text a second time. ToObject later maps these keys onto
                // FrontPassportDetails, so a key renamed here must still match that type's JSON
                // names.
                var _gdocdata_fr = new
                {
                    contents = new[]
                    {
                        new
                        {
                            role = "user",
                            parts = new object[]
                            {
                                new
                                {
                                    // The prompt text is the same for both sides; the sides differ
                                    // only in the system instruction and the schema.
                                    text = "Give ME Details of Passport In Json"
                                },
                                new
                                {
                                    inlineData = new
                                    {
                                        data = base64String,
                                        mimeType = mimeType
                                    }
                                }
                            }
                        }
                    },
                    systemInstruction = new
                    {
                        role = "user",
                        parts = new[]
                        {
                            new
                            {
                                text = _GFrontInstruction
                            }
                        }
                    },
                    generationConfig = new
                    {
                        temperature = 0.15,
                        topK = 40,
                        topP = 0.95,
                        maxOutputTokens = 8192,
                        responseMimeType = "application/json",
                        responseSchema = new
                        {
                            type = "object",
                            properties = new
                            {
                                response = new
                                {
                                    type = "object",
                                    properties = new
                                    {
                                        passport_details = new
                                        {
                                            type = "object",
                                            properties = new
                                            {
                                                name = new
                                                {
                                                    type = "string"
                                                },
                                                nationality = new
                                                {
                                                    type = "string"
                                                },
                                                date_of_birth = new
                                                {
                                                    type = "string"
                                                },
                                                passport_number = new
                                                {
                                                    type = "string"
                                                },
                                                passport_expiry_date = new
                                                {
                                                    type = "string"
                                                },
                                                Surname = new
                                                {
                                                    type = "string"
                                                },
                                                GivenName = new
                                                {
                                                    type = "string"
                                                },
                                                gender = new
                                                {
                                                    type = "string"
                                                },
                                                FatherName = new
                                                {
                                                    type = "string"
                                                },
                                                PlaceOfIssue = new
                                                {
                                                    type = "string"
                                                },
                                                DateOfIssue = new
                                                {
                                                    type = "string"
                                                },
                                                PlaceOfBirth = new
                                                {
                                                    type = "string"
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
                // Back-side request: same prompt, image and generation settings, with the
                // back-side instruction and a schema of father_name, mother_name, name,
                // registration, spouse_name and address; registration is requested, but
                // GetPassportDataRS_New cleans and converts only the other five.
                var _gdocdata_bk = new
                {
                    contents = new[]
                    {
                        new
                        {
                            role = "user",
                            parts = new object[]
                            {
                                new
                                {
                                    text = "Give ME Details of Passport In Json"
                                },
                                new
                                {
                                    inlineData = new
                                    {
                                        data = base64String,
                                        mimeType = mimeType
                                    }
                                }
                            }
                        }
                    },
                    systemInstruction = new
                    {
                        role = "user",
                        parts = new[]
                        {
                            new
                            {
                                text = _GBackInstruction
                            }
                        }
                    },
                    generationConfig = new
                    {
                        temperature = 0.15,
                        topK = 40,
                        topP = 0.95,
                        maxOutputTokens = 8192,
                        responseMimeType = "application/json",
                        responseSchema = new
                        {
                            type = "object",
                            properties = new
                            {
                                response = new
                                {
                                    type = "object",
                                    properties = new
                                    {
                                        passport_details = new
                                        {
                                            type = "object",
                                            properties = new
                                            {
                                                father_name = new
                                                {
                                                    type = "string"
                                                },
                                                mother_name = new
                                                {
                                                    type = "string"
                                                },
                                                name = new
                                                {
                                                    type = "string"
                                                },
                                                registration = new
                                                {
                                                    type = "string"
                                                },
                                                spouse_name = new
                                                {
                                                    type = "string"
                                                },
                                                address = new
                                                {
                                                    type = "string"
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
                // The flag alone chooses the body, and the same flag later picks the parser branch
                // through the Front or Back label, so the two must stay paired.
                object _gdoc = frontAttachment ? _gdocdata_fr : _gdocdata_bk;
                // Newtonsoft writes the anonymous objects' member names as JSON keys exactly as
                // declared, so names such as inlineData, systemInstruction and generationConfig
                // reach the API in camelCase.
                var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(_gdoc);
                using (var client = new HttpClient())
                {
                    var content = new StringContent(jsonData, System.Text.Encoding.UTF8, "application/json");
                    // A failure to reach the host throws and is reported by the catch below as a
                    // 500, while a reply with a non-success status becomes a 400 carrying only the
                    // status code in Msg1.
                    var httpresponse = await client.PostAsync(requestUrl, content);
                    if (httpresponse.IsSuccessStatusCode)
                    {
                        string responseContent = httpresponse.Content.ReadAsStringAsync().Result;
                        // A mapping failure inside GetPassportDataRS_New does not surface as an
                        // error: it returns a model with Response null, and this action still
                        // answers 200.
                        var data = GetPassportDataRS_New(responseContent, frontAttachment ? "Front" : "Back");
                        return Ok(data);
                    }
                    else
                    {
                        return BadRequest(new { Msg1 = $"OCR data fetch request failed with status: {httpresponse.StatusCode}" });
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures after the key check from file handling, serialization or the
                // HTTP call; the exception message is appended to the body and the status is 500.
                Status = "An unexpected error occurred from OCR  data fetch: " + ex.Message;
                var _res = new
                {
                    Msg = Status,
                    StatusCode = 500
                };
                stopwatch.Stop();
                return StatusCode(500, _res);
            }
        }

        /// <summary>
        /// Reads the whole file and returns its standard base64 encoding, with no line breaks or
        /// data-URI prefix; a missing file throws, and both callers turn that into a 500.
        /// </summary>
        public static string ConvertImageToBase64(string imagePath)
        {
            byte[] imageBytes = System.IO.File.ReadAllBytes(imagePath);
            return Convert.ToBase64String(imageBytes);
        }

        /// <summary>
        /// Maps a raw generateContent reply onto the side-specific model: it reads
        /// candidates[0].content.parts[0].text, parses that text as JSON again and takes
        /// response.passport_details. A missing path and any exception while parsing both yield a
        /// model with only PassportSide set and Response null, so callers cannot tell missing data
        /// from malformed JSON.
        /// </summary>
        public static ApiResponseModel GetPassportDataRS_New(string apiResponse, string passportSide)
        {
            try
            {
                dynamic jsonResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(apiResponse);
                // The null-conditional chain on the dynamic value stops at a missing level, but an
                // empty candidates or parts array makes the index throw, and the catch returns a
                // null Response.
                string rawText = jsonResponse?.candidates?[0]?.content?.parts?[0]?.text;
                if (string.IsNullOrWhiteSpace(rawText))
                {
                    return new ApiResponseModel
                    {
                        PassportSide = passportSide,
                        Response = null
                    };
                }
                // The model's text is itself a JSON document; if it is not a JSON object the
                // deserializer throws and the catch returns a null Response.
                JObject resultJson = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(rawText!);
                JToken passportDetailsToken = resultJson["response"]?["passport_details"];
                if (passportDetailsToken == null)
                {
                    return new ApiResponseModel
                    {
                        PassportSide = passportSide,
                        Response = null
                    };
                }
                // A side label other than Front or Back leaves PassportDetails unset, yet Response
                // is still this non-null object.
                var responseData = new ResponseData();
                if (passportSide == "Front")
                {
                    // A JSON null for passport_details passes the null check above as a token,
                    // ToObject then yields null, the cleaning is skipped, and null is stored.
                    var frontPassport = passportDetailsToken.ToObject<FrontPassportDetails>();
                    if (frontPassport != null)
                    {
                        // Cleaning runs before the AR lookups so that CommonBL.getArbic receives
                        // the stripped text; a surname read as SMITH-JONES, becomes SMITHJONES
                        // before conversion. Gender is cleaned but has no AR counterpart, and the
                        // other schema fields, such as dates and passport number, pass through
                        // untouched.
                        frontPassport.GivenName = RemoveSpecialCharactersFromOCR(frontPassport.GivenName);
                        frontPassport.Surname = RemoveSpecialCharactersFromOCR(frontPassport.Surname);
                        frontPassport.FatherName = RemoveSpecialCharactersFromOCR(frontPassport.FatherName);
                        frontPassport.PlaceOfIssue = RemoveSpecialCharactersFromOCR(frontPassport.PlaceOfIssue);
                        frontPassport.PlaceOfBirth = RemoveSpecialCharactersFromOCR(frontPassport.PlaceOfBirth);
                        frontPassport.Gender = RemoveSpecialCharactersFromOCR(frontPassport.Gender);
                        // Each AR field is filled from CommonBL.getArbic only when the cleaned
                        // value is non-empty and not the four-letter text null; otherwise it is
                        // set to an empty string.
                        frontPassport.GivenNameAR = !string.IsNullOrEmpty(frontPassport.GivenName) && frontPassport.GivenName != "null" ? CommonBL.getArbic(frontPassport.GivenName) : ""; ;
                        frontPassport.SurnameAR = !string.IsNullOrEmpty(frontPassport.Surname) && frontPassport.Surname != "null" ? CommonBL.getArbic(frontPassport.Surname) : ""; ;
                        frontPassport.FatherNameAR = !string.IsNullOrEmpty(frontPassport.FatherName) && frontPassport.FatherName != "null" ? CommonBL.getArbic(frontPassport.FatherName) : "";
                        frontPassport.PlaceOfIssueAR = !string.IsNullOrEmpty(frontPassport.PlaceOfIssue) && frontPassport.PlaceOfIssue != "null" ? CommonBL.getArbic(frontPassport.PlaceOfIssue) : "";
                        frontPassport.PlaceOfBirthAR = !string.IsNullOrEmpty(frontPassport.PlaceOfBirth) && frontPassport.PlaceOfBirth != "null" ? CommonBL.getArbic(frontPassport.PlaceOfBirth) : "";
                    }
                    responseData.PassportDetails = frontPassport;
                }
                else if (passportSide == "Back")
                {
                    var backPassport = passportDetailsToken.ToObject<BackPassportDetails>();
                    if (backPassport != null)
                    {
                        // Back side follows the same order: clean first, then fill the AR fields,
                        // with Address cleaned but given no AR field.
                        backPassport.FatherName = RemoveSpecialCharactersFromOCR(backPassport.FatherName);
                        backPassport.MotherName = RemoveSpecialCharactersFromOCR(backPassport.MotherName);
                        backPassport.Name = RemoveSpecialCharactersFromOCR(backPassport.Name);
                        backPassport.SpouseName = RemoveSpecialCharactersFromOCR(backPassport.SpouseName);
                        backPassport.Address = RemoveSpecialCharactersFromOCR(backPassport.Address);
                        backPassport.FatherNameAR = !string.IsNullOrEmpty(backPassport.FatherName) && backPassport.FatherName != "null" ? CommonBL.getArbic(backPassport.FatherName) : "";
                        backPassport.MotherNameAR = !string.IsNullOrEmpty(backPassport.MotherName) && backPassport.MotherName != "null" ? CommonBL.getArbic(backPassport.MotherName) : "";
                        backPassport.NameAR = !string.IsNullOrEmpty(backPassport.Name) && backPassport.Name != "null" ? CommonBL.getArbic(backPassport.Name) : "";
                        backPassport.SpouseNameAR = !string.IsNullOrEmpty(backPassport.SpouseName) && backPassport.SpouseName != "null" ? CommonBL.getArbic(backPassport.SpouseName) : "";
                    }
                    responseData.PassportDetails = backPassport;
                }
                return new ApiResponseModel
                {
                    PassportSide = passportSide,
                    Response = responseData
                };
            }
            catch (Exception)
            {
                // Returns the same shape as the not-found cases above, so every outcome carries
                // the side label.
                return new ApiResponseModel
                {
                    PassportSide = passportSide,
                    Response = null
                };
            }
        }
        /// <summary>
        /// Deletes each backslash, slash, tilde, backtick, comma and hyphen, and keeps letters,
        /// digits, spaces, dots and apostrophes; for example 12/05, ST-JOHN becomes 1205 STJOHN.
        /// The hyphen sits last in the character class, so it is matched literally rather than as a
        /// range. Null or empty input is returned as is, so null stays null and the AR checks above
        /// treat it as empty.
        /// </summary>
        public static string RemoveSpecialCharactersFromOCR(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // Regex pattern to match any of the special characters: \ / ~ ` , -
            string pattern = @"[\\/~`,-]";

            // Replace matched characters with an empty string
            return System.Text.RegularExpressions.Regex.Replace(input, pattern, "");
        }

        /// <summary>
        /// Sends the uploaded image with the background instruction from settings and returns the
        /// image the model sends back. An empty upload gets a bare message string as its 400 before
        /// the try, and an API error keeps the API's own status code instead of becoming a 400.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public async Task<IActionResult> GetPassportImageWithBgFromGemini(IFormFile attachmentFile)
        {
            string _authkey = Shared.Value("Visa_Apiauthkey") == null ? "" : Shared.Value("Visa_Apiauthkey");
            string _GBaseUrl = Shared.Value("Gemini_BaseUrl") == null ? "" : Shared.Value("Gemini_BaseUrl");
            // Uses its own model setting, Gemini_ImageBG_AIModal, with the same base URL, key and
            // header check as the details action.
            string _GAIModal = Shared.Value("Gemini_ImageBG_AIModal") == null ? "" : Shared.Value("Gemini_ImageBG_AIModal");
            string _GApiKey = Shared.Value("Gemini_ApiKey") == null ? "" : Shared.Value("Gemini_ApiKey");
            string _GRemoveBGInstruction = Shared.Value("Gemini_RemoveBGInstruction") == null ? "" : Shared.Value("Gemini_RemoveBGInstruction");
            string requestUrl = $"{_GBaseUrl}/{_GAIModal}:generateContent?key={_GApiKey}";
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var Status = "Failed";
            var headers = HttpContext.Request.Headers;
            if (headers["APIAuthKey"] != _authkey)
            {
                Status = "Invalid authentication key.";
                var _err = new
                {
                    Msg = Status,
                    StatusCode = System.Net.HttpStatusCode.Unauthorized
                };
                stopwatch.Stop();
                return Unauthorized(_err);
            }


            // Checked before the try, so this case never reaches the 500 handler.
            if (attachmentFile == null || attachmentFile.Length == 0)
            {
                stopwatch.Stop();
                return BadRequest("No file uploaded.");
            }
            try
            {
                string tempFilePath = Path.GetTempFileName();
                string base64String;
                try
                {
                    using (var stream = new FileStream(tempFilePath, FileMode.Create))
                    {
                        await attachmentFile.CopyToAsync(stream);
                    }
                    base64String = ConvertImageToBase64(tempFilePath);
                }
                finally
                {
                    System.IO.File.Delete(tempFilePath);
                }
                string mimeType = attachmentFile.ContentType;
                // There is no system instruction or schema here: the instruction travels as the
                // first text part, followed by the image, and responseModalities asks for image
                // and text output. System.Text.Json keeps member names as declared, so keys such
                // as inlineData and generationConfig are written in camelCase.
                var requestBody = new
                {
                    contents = new[]
                    {
                        new
                        {
                            role = "user",
                            parts = new object[]
                            {
                                      new
                                    {
                                        text = _GRemoveBGInstruction
                                    },
                                    new
                                    {
                                        inlineData = new
                                        {
                                            mimeType = mimeType,
                                            data = base64String
                                        }
                                    }
                            }
                        }
                    },
                    generationConfig = new
                    {
                        responseModalities = new[] { "IMAGE", "TEXT" }
                    }
                };

                // Serialize the request body to JSON
                string jsonRequest = JsonSerializer.Serialize(requestBody);

                // Create HTTP content
                var content = new StringContent(jsonRequest, System.Text.Encoding.UTF8, "application/json");

                // Send the POST request
                using (var client = new HttpClient())
                {
                    // The body is read before the status check, unlike in the details action, so
                    // it can be used in the error reply.
                    var response = await client.PostAsync(requestUrl, content);
                    // Read the response
                    var responseString = await response.Content.ReadAsStringAsync();
                    // A non-success reply keeps the API's HTTP status, so a 429 from the API
                    // reaches the caller as 429.
                    if (!response.IsSuccessStatusCode)
                    {
                        // Try parse detailed error JSON from Gemini API
                        try
                        {
                            // When the body has error.message, error.code and error.status, the
                            // message becomes status : message, for example INVALID_ARGUMENT :
                            // followed by the text. If any of these is missing or the body is not
                            // JSON, the lookup throws and the raw body is returned instead.
                            using var errorJson = JsonDocument.Parse(responseString);
                            var _errRes = errorJson.RootElement;
                            var error = _errRes.GetProperty("error");
                            var message = error.GetProperty("message").GetString();
                            var code = error.GetProperty("code").GetInt32();
                            var apiStatus = error.GetProperty("status").GetString();
                            return StatusCode((int)response.StatusCode, new
                            {
                                status = "Failed",
                                code = code,
                                message = $"{apiStatus} : {message}"
                            });
                        }
                        catch
                        {
                            // If parsing fails, return raw response
                            return StatusCode((int)response.StatusCode, new
                            {
                                status = "Failed",
                                code = (int)response.StatusCode,
                                message = responseString
                            });
                        }
                    }


                    // Parse the response JSON for Gemini data created
                    using var jsonDoc = JsonDocument.Parse(responseString);
                    var root = jsonDoc.RootElement;


                    // Extract imageBase64 and mimeType from JSON
                    JsonElement inlineData = default;
                    // The loop does not assume which part comes first. A missing candidates,
                    // content or parts property throws into the 500 handler.
                    foreach (var part in root.GetProperty("candidates")[0]
                                          .GetProperty("content")
                                          .GetProperty("parts")
                                          .EnumerateArray())
                    {
                        // TryGetProperty overwrites inlineData on every pass, so if no part has
                        // inlineData it ends as a default element.
                        if (part.TryGetProperty("inlineData", out inlineData))
                        {
                            break;
                        }
                    }
                    // GetProperty on a default element throws InvalidOperationException, so a
                    // reply with text only ends in the 500 handler; a returned string that is not
                    // valid base64 makes the decoding throw there too.
                    var imageBase64 = inlineData.GetProperty("data").GetString(); // base64 string
                    var mimeSresType = inlineData.GetProperty("mimeType").GetString();


                    // Convert base64 to byte array
                    var imageBytes = Convert.FromBase64String(imageBase64);

                    // Get file size
                    long fileSizeBytes = imageBytes.Length;

                    // Size is the decoded byte count in KB rounded to two places: 153600 bytes
                    // gives 150 KB and 1536 bytes gives 1.5 KB. ToString uses the current culture,
                    // so the decimal separator can be a comma.
                    double fileSizeKB = Math.Round(fileSizeBytes / 1024.0, 2);
                    stopwatch.Stop();
                    // The MIME type is the API's when present, otherwise the upload's; imageBase64
                    // is returned as the API sent it, not re-encoded from the decoded bytes.
                    return Ok(new
                    {
                        mimeType = !string.IsNullOrEmpty(mimeSresType) ? mimeSresType : mimeType,
                        size = fileSizeKB.ToString() + " KB",
                        imageBase64 = imageBase64
                    });
                }
            }
            catch (Exception ex)
            {
                // Covers temp file errors, serialization, transport failures and a success reply
                // that the parsing above could not read; the 500 body carries the exception
                // message.
                Status = "An unexpected error occurred from AI Generate data fetch: " + ex.Message;
                var _res = new
                {
                    Msg = Status,
                    StatusCode = 500
                };
                stopwatch.Stop();
                return StatusCode(500, _res);
            }
        }
    }
}
