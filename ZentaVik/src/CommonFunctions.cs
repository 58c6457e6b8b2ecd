/*
 * Shared static helpers: three SMTP senders built on MailKit and MimeKit, an HTML truncator, a
 * three-letter to two-letter country code table, a case-insensitive configuration lookup, price
 * formatters and per-provider switches for flight results. Each sender builds an HTML MimeMessage
 * and takes the sender address, server, port and credentials from
 * OBVATOStaticData.EmailConfiguration. Each sender also logs any failure, rethrows it and closes
 * the client in finally. The price formatters take the rate and decimal pattern either from the
 * session or from arguments, and getPackagePrice hands the conversion to getMyCurrency or
 * getMyCurrency1. The provider switches parse AirResult.Supplier into En_Provider, and some of
 * them also check configuration flags through Value.
 */
using MailKit.Net.Smtp;
using Microsoft.AspNetCore.Http;
using MimeKit;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using static Org.BouncyCastle.Math.Primes;

namespace ZentaVik
{
    /// <summary>
    /// Static helpers for the back office. The price helpers read the current HTTP session, and
    /// Value reads the configuration rows held in OBVATOStaticData.
    /// </summary>
    public class CommonFunctions
    {
        public static string GetDefaultErrorMessage()
        {
            return "Some error occured while processing, please try again.";
        }

        /// <summary>
        /// Sends one HTML message to a single address, which serves as both mailbox and display
        /// name. The client is created before try so that finally can close it whichever step
        /// fails.
        /// </summary>
        public static void SendMail(string msgBody, string Email, string subject)
        {
            var emailClient = new SmtpClient();
            try
            {
                // The body is declared as HTML, so msgBody is sent as markup and plain text in it
                // is not escaped.
                var message = new MimeMessage
                {
                    Body = new TextPart(MimeKit.Text.TextFormat.Html)
                    {
                        Text = msgBody
                    },
                    Subject = subject,

                };

                //sender
                message.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));
                //recipient
                message.To.Add(new MailboxAddress(Email, Email));
                // Exchange SMTP credential
                emailClient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, false);

                // Removing XOAUTH2 from the offered mechanisms stops Authenticate from choosing
                // OAuth2 and makes it log in with the user name and password.
                emailClient.AuthenticationMechanisms.Remove("XOAUTH2");
                emailClient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);

                emailClient.Send(message);
            }
            catch (Exception ex)
            {
                Log.Error("Send Email", ex);
                // The bare throw keeps the original exception and stack trace for the caller after
                // logging, and finally still runs.
                throw;
            }
            finally
            {
                // Runs on success and on failure. Disconnect(true) sends QUIT to the server before
                // the client is disposed.
                emailClient.Disconnect(true);
                emailClient.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the single-address overload, but every array entry becomes a To recipient.
        /// An empty array adds no To address, and a null array throws at Email.Length inside try,
        /// so the error is logged and rethrown.
        /// </summary>
        public static void SendMail(string msgBody, string[] Email, string subject)
        {
            var emailClient = new SmtpClient();
            try
            {
                var message = new MimeMessage
                {
                    Body = new TextPart(MimeKit.Text.TextFormat.Html)
                    {
                        Text = msgBody
                    },
                    Subject = subject,

                };

                //sender
                message.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));
                //recipient
                if (Email.Length > 0)
                {
                    for (int count = 0; count < Email.Count();count++)
                    {
                        // Entries are trimmed, so addresses split from a comma-and-space list
                        // carry no stray spaces.
                        message.To.Add(new MailboxAddress(Email[count].Trim(), Email[count].Trim()));
                    }        
                }

                // Exchange SMTP credential
                emailClient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, false);
                emailClient.AuthenticationMechanisms.Remove("XOAUTH2");
                emailClient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);

                emailClient.Send(message);
            }
            catch (Exception ex)
            {
                Log.Error("Send Email", ex);
                throw;
            }
            finally
            {
                emailClient.Disconnect(true);
                emailClient.Dispose();
            }
        }

        /// <summary>
        /// Cuts HTML down to at most maxlength visible characters while keeping every tag, then
        /// strips element pairs left empty. For "&lt;p&gt;ab&lt;/p&gt;&lt;i&gt;cd&lt;/i&gt;" with
        /// maxlength 2 the loop builds "&lt;p&gt;ab&lt;/p&gt;&lt;i&gt;&lt;/i&gt;", and the final
        /// replace leaves "&lt;p&gt;ab&lt;/p&gt;".
        /// </summary>
        public static string HtmlSubstring(string html, int maxlength)
        {
            string anyTag = "</?\\w+((\\s+\\w+(\\s*=\\s*(?:\".*?\"|'.*?'|[^'\">\\s]+))?)+\\s*|\\s*)/?>";
            string emptyTag = "<(\\w+)((\\s+\\w+(\\s*=\\s*(?:\".*?\"|'.*?'|[^'\">\\s]+))?)+\\s*|\\s*)/?></\\1>";
            // Each match is either a whole tag (group 1) or at most one other character. Since .
            // does not match a newline, the match at a line break is empty and adds nothing to the
            // output.
            var RE = new Regex(string.Format("({0})|(.?)", anyTag));

            var matches = RE.Matches(html);
            int charCount = 0;
            var sb = new StringBuilder();

            foreach (Match m in matches)
            {
                // Text characters count toward maxlength and are dropped once it is reached. Later
                // tags are still appended, so open elements keep their closing tags. An entity
                // such as &amp; counts as five characters, and a lone < that forms no tag counts
                // as one.
                if (m.Value.Length == 1 && charCount < maxlength)   //ordinary char
                {
                    sb.Append(m.Value);
                    charCount++;
                }
                else if (m.Value.Length > 1)  //html element
                {
                    sb.Append(m.Value);
                }
            }
            // Removes pairs such as <i></i> whose text was cut away, and the backreference \1 only
            // matches a closing tag with the same name. This is a single pass, so <b><i></i></b>
            // becomes <b></b>.
            return Regex.Replace(sb.ToString(), emptyTag, string.Empty);
        }

        /// <summary>
        /// Contact-form variant: the message goes to the configured sender mailbox itself, and
        /// failures are logged under their own label.
        /// </summary>
        public static void SendContactUsMail(string msgBody, string from, string subject)
        {
            var emailClient = new SmtpClient();
            try
            {
                var message = new MimeMessage
                {
                    Body = new TextPart(MimeKit.Text.TextFormat.Html)
                    {
                        Text = msgBody
                    },
                    Subject = subject,

                };

                //sender
                message.From.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));
                //recipient: the site's own mailbox; the visitor's address is the one to reply to
                message.To.Add(new MailboxAddress(OBVATOStaticData.EmailConfiguration.FromName, OBVATOStaticData.EmailConfiguration.From));
                message.ReplyTo.Add(new MailboxAddress(from, from));
                // Exchange SMTP credential
                emailClient.Connect(OBVATOStaticData.EmailConfiguration.SmtpServer, OBVATOStaticData.EmailConfiguration.Port, false);
                emailClient.AuthenticationMechanisms.Remove("XOAUTH2");
                emailClient.Authenticate(OBVATOStaticData.EmailConfiguration.UserName, OBVATOStaticData.EmailConfiguration.Password);

                emailClient.Send(message);
            }
            catch (Exception ex)
            {
                Log.Error("Send Contact us Email", ex);
                throw;
            }
            finally
            {
                emailClient.Disconnect(true);
                emailClient.Dispose();
            }
        }

        #region Country Code Conversion

        /// <summary>
        /// Maps a three-letter country code to two letters through an exact, case-sensitive
        /// comparison chain. Listed codes use their table entry, e.g. "DEU" gives "DE". Any other
        /// code falls back to its first two characters, e.g. "FRA" gives "FR" and lower-case "deu"
        /// gives "de".
        /// </summary>
        public static string CountryCode(string ContyCode3DGT)
        {
            string Cy = "";
            if (ContyCode3DGT == "AFG")
            {
                Cy = "AF";
            }
            else if (ContyCode3DGT == "ALB")
            {
                Cy = "AL";
            }
            else if (ContyCode3DGT == "ASM")
            {
                Cy = "AS";
            }
            else if (ContyCode3DGT == "AND")
            {
                Cy = "AD";
            }
            else if (ContyCode3DGT == "AIA")
            {
                Cy = "AI";
            }
            else if (ContyCode3DGT == "ATA")
            {
                Cy = "AQ";
            }
            else if (ContyCode3DGT == "ARG")
            {
                Cy = "AR";
            }
            else if (ContyCode3DGT == "ABW")
            {
                Cy = "AW";
            }
            else if (ContyCode3DGT == "AUT")
            {
                Cy = "AT";
            }
            else if (ContyCode3DGT == "AZE")
            {
                Cy = "AZ";
            }
            else if (ContyCode3DGT == "BHS")
            {
                Cy = "BS";
            }
            else if (ContyCode3DGT == "BGD")
            {
                Cy = "BD";
            }
            else if (ContyCode3DGT == "BRB")
            {
                Cy = "BB";
            }
            else if (ContyCode3DGT == "BEN")
            {
                Cy = "BJ";
            }
            else if (ContyCode3DGT == "BMU")
            {
                Cy = "BM";
            }
            else if (ContyCode3DGT == "BWA")
            {
                Cy = "BW";
            }
            else if (ContyCode3DGT == "IOT")
            {
                Cy = "IO";
            }
            else if (ContyCode3DGT == "BDI")
            {
                Cy = "BI";
            }
            else if (ContyCode3DGT == "KHM")
            {
                Cy = "KH";
            }
            else if (ContyCode3DGT == "CMR")
            {
                Cy = "CM";
            }
            else if (ContyCode3DGT == "CAN")
            {
                Cy = "CA";
            }
            else if (ContyCode3DGT == "CPV")
            {
                Cy = "CV";
            }
            else if (ContyCode3DGT == "CYM")
            {
                Cy = "KY";
            }
            else if (ContyCode3DGT == "CHN")
            {
                Cy = "CN";
            }
            else if (ContyCode3DGT == "CXR")
            {
                Cy = "CX";
            }
            else if (ContyCode3DGT == "CCK")
            {
                Cy = "CC";
            }
            else if (ContyCode3DGT == "COL")
            {
                Cy = "CO";
            }
            else if (ContyCode3DGT == "COK")
            {
                Cy = "CK";
            }
            else if (ContyCode3DGT == "CUW")
            {
                Cy = "CW";
            }
            else if (ContyCode3DGT == "DMA")
            {
                Cy = "DM";
            }
            else if (ContyCode3DGT == "DOM")
            {
                Cy = "DO";
            }
            else if (ContyCode3DGT == "EGY")
            {
                Cy = "EG";
            }
            else if (ContyCode3DGT == "GNQ")
            {
                Cy = "GQ";
            }
            else if (ContyCode3DGT == "ERI")
            {
                Cy = "ER";
            }
            else if (ContyCode3DGT == "FRO")
            {
                Cy = "FO";
            }
            else if (ContyCode3DGT == "FJI")
            {
                Cy = "FJ";
            }
            else if (ContyCode3DGT == "FIN")
            {
                Cy = "FI";
            }
            else if (ContyCode3DGT == "DEU")
            {
                Cy = "DE";
            }
            else if (ContyCode3DGT == "GHA")
            {
                Cy = "GH";
            }
            else if (ContyCode3DGT == "GIB")
            {
                Cy = "GI";
            }
            else if (ContyCode3DGT == "GLP")
            {
                Cy = "GP";
            }
            else if (ContyCode3DGT == "GUM")
            {
                Cy = "GU";
            }
            else if (ContyCode3DGT == "GTM")
            {
                Cy = "GT";
            }
            else if (ContyCode3DGT == "ISL")
            {
                Cy = "IS";
            }
            else if (ContyCode3DGT == "IND")
            {
                Cy = "IN";
            }
            else if (ContyCode3DGT == "IRN")
            {
                Cy = "IR";
            }
            else if (ContyCode3DGT == "IRL")
            {
                Cy = "IE";
            }
            else if (ContyCode3DGT == "JAM")
            {
                Cy = "JM";
            }
            else if (ContyCode3DGT == "JOR")
            {
                Cy = "JO";
            }
            else if (ContyCode3DGT == "KAZ")
            {
                Cy = "KZ";
            }
            else if (ContyCode3DGT == "LAO")
            {
                Cy = "LA";
            }
            else if (ContyCode3DGT == "LVA")
            {
                Cy = "LV";
            }
            else if (ContyCode3DGT == "LBY")
            {
                Cy = "LY";
            }
            else if (ContyCode3DGT == "LTU")
            {
                Cy = "LT";
            }
            else if (ContyCode3DGT == "MKD")
            {
                Cy = "MK";
            }
            else if (ContyCode3DGT == "MWI")
            {
                Cy = "MW";
            }
            else if (ContyCode3DGT == "MDV")
            {
                Cy = "MV";
            }
            else if (ContyCode3DGT == "MHL")
            {
                Cy = "MH";
            }
            else if (ContyCode3DGT == "MTQ")
            {
                Cy = "MQ";
            }
            else if (ContyCode3DGT == "MRT")
            {
                Cy = "MR";
            }
            else if (ContyCode3DGT == "FSM")
            {
                Cy = "FM";
            }
            else if (ContyCode3DGT == "MNG")
            {
                Cy = "MN";
            }
            else if (ContyCode3DGT == "NZL")
            {
                Cy = "NZ";
            }
            else if (ContyCode3DGT == "NER")
            {
                Cy = "NE";
            }
            else if (ContyCode3DGT == "NFK")
            {
                Cy = "NF";
            }
            else if (ContyCode3DGT == "MNP")
            {
                Cy = "MP";
            }
            else if (ContyCode3DGT == "PAK")
            {
                Cy = "PK";
            }
            else if (ContyCode3DGT == "PLW")
            {
                Cy = "PW";
            }
            else if (ContyCode3DGT == "PNG")
            {
                Cy = "PG";
            }
            else if (ContyCode3DGT == "PRY")
            {
                Cy = "PY";
            }
            else if (ContyCode3DGT == "PER")
            {
                Cy = "PE";
            }
            else if (ContyCode3DGT == "BLM")
            {
                Cy = "BL";
            }
            else if (ContyCode3DGT == "SHN")
            {
                Cy = "SH";
            }
            else if (ContyCode3DGT == "WSM")
            {
                Cy = "WS";
            }
            else if (ContyCode3DGT == "SMR")
            {
                Cy = "SM";
            }
            else if (ContyCode3DGT == "OBVATO")
            {
                Cy = "ST";
            }
            else if (ContyCode3DGT == "SYC")
            {
                Cy = "SC";
            }
            else if (ContyCode3DGT == "SLE")
            {
                Cy = "SL";
            }
            else if (ContyCode3DGT == "SGP")
            {
                Cy = "SG";
            }
            else if (ContyCode3DGT == "SVN")
            {
                Cy = "SI";
            }
            else if (ContyCode3DGT == "SSD")
            {
                Cy = "SS";
            }
            else if (ContyCode3DGT == "LKA")
            {
                Cy = "LK";
            }
            else if (ContyCode3DGT == "SDN")
            {
                Cy = "SD";
            }
            else if (ContyCode3DGT == "TGO")
            {
                Cy = "TG";
            }
            else if (ContyCode3DGT == "TKL")
            {
                Cy = "TK";
            }
            else if (ContyCode3DGT == "TON")
            {
                Cy = "TO";
            }
            else if (ContyCode3DGT == "TUN")
            {
                Cy = "TN";
            }
            else if (ContyCode3DGT == "TKM")
            {
                Cy = "TM";
            }
            else if (ContyCode3DGT == "TCA")
            {
                Cy = "TC";
            }
            else if (ContyCode3DGT == "ARE")
            {
                Cy = "AE";
            }
            else if (ContyCode3DGT == "VEN")
            {
                Cy = "VE";
            }
            else if (ContyCode3DGT == "VNM")
            {
                Cy = "VN";
            }
            else
            {
                // A null input throws NullReferenceException here, and an input shorter than two
                // characters, including the empty string, throws ArgumentOutOfRangeException.
                Cy = ContyCode3DGT.Substring(0, 2);
            }
            return Cy;
        }
        #endregion
        /// <summary>
        /// Finds a configuration row whose KeyName matches Key ignoring case and returns its Val,
        /// or null when no row matches. SingleOrDefault throws InvalidOperationException if two
        /// rows differ only in case. A null Key throws as soon as any row is compared.
        /// </summary>
        public static string Value(string Key)
        {
            Config configval = OBVATOStaticData.ObvatoConfig.SingleOrDefault(c => c.KeyName.ToLower() == Key.ToLower());
            if(configval == null)
            {
                return null;
            }    else
            {
                return configval.Val;
            }    
        }

        #region Currency Convertion
        /// <summary>
        /// Formats a price in the visitor's currency. The configured Currency_DecimalDigit_Format
        /// (default "0.00") is replaced by the session's CurrencyFormat when that is set. The price
        /// is rounded to that many decimals, multiplied by the session's CurrentCurrencyRate if
        /// present, and formatted with the same pattern.
        /// </summary>
        public static string getMyCurrency(decimal price)
        {
            string format = Value("Currency_DecimalDigit_Format");
            if (string.IsNullOrEmpty(format))
            {
                format = "0.00";
            }
           
            // Counts the characters after the first '.', e.g. "0.00" gives 2. A pattern without
            // '.' is counted whole, because IndexOf returns -1 and Substring(0) keeps the entire
            // string.
            int digitformat = (format.Substring(format.IndexOf('.') + 1)).Count();
            if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrencyFormat.ToString()) != null)
            {
                format = STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrencyFormat.ToString());
                digitformat = (format.Substring(format.IndexOf('.') + 1)).Count();
            }

           // Rounding happens before the rate is applied and uses Math.Round's default
           // round-half-to-even. With format "0.00" and rate 3.5, price 10.005 rounds to 10.00 and
           // is shown as "35.00". The session rate string is parsed by Convert.ToDecimal under the
           // current culture.
           return  (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentCurrencyRate.ToString()) != null
               ? Math.Round(price, digitformat) * Convert.ToDecimal(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentCurrencyRate.ToString())) 
               : Math.Round(price, digitformat)
           ).ToString(format);
        }
        /// <summary>
        /// Session-free counterpart of getMyCurrency, with the decimal pattern and rate passed in
        /// by the caller. Only "0.00" and "0.000" are recognised; any other DecimalDigit, including
        /// null, gives one decimal place.
        /// </summary>
        public static string getMyCurrency1(decimal price,string DecimalDigit,decimal? CurrencyRate)
        {
            string format = "{0:0.0}";
            int digitformat = 1;
            if (DecimalDigit == "0.00")
            {
                format = "{0:0.00}";
                digitformat = 2;
            }
            else if(DecimalDigit == "0.000")
            {
                format = "{0:0.000}";
                digitformat = 3;
            }
                
          
            // Example: price 12.345 with DecimalDigit "0.00" and rate 2 rounds to 12.34 (ties go
            // to even) and prints "24.68". A null rate leaves the rounded price unconverted.
            // string.Format uses the current culture, so the decimal separator follows it.
            return string.Format(format,(CurrencyRate != null
                ? Math.Round(price, digitformat) * Convert.ToDecimal(CurrencyRate)
                : Math.Round(price, digitformat)
            ));
        }
        /// <summary>
        /// Builds a package price label from session state. When both price and the session's
        /// CurrentCurrencyRate are set, it returns the currency, the price converted by
        /// getMyCurrency and a trailing space, without pricetext. Otherwise it formats the
        /// unconverted price with Currency_DecimalDigit_Format (default "0") and appends pricetext.
        /// </summary>
        public static string getPackagePrice(decimal? price, string pricetext)
        {
            string packageprice = "";
    


            string format = Value("Currency_DecimalDigit_Format");
            if (format == "" || format == null)
            {
                format = "0";
            }
            if (price != null)
            {
                if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.CurrentCurrencyRate.ToString()) != null)
                {
                    // A missing session Currency makes the label start with a space, e.g. " 35.00
                    // ".
                    packageprice = ((STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Currency.ToString()) != null ? STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.Currency.ToString()) : "")
                                       + " " + getMyCurrency(Convert.ToDecimal(price)).ToString() + " ");
                    return packageprice;
                }    
            }    

            if (price != null)
            {
                packageprice = (Convert.ToString(Convert.ToDecimal(price).ToString(format)));
                return packageprice + " " + pricetext;
            }
            // Reached only when price is null, giving a space followed by pricetext, e.g.
            // pricetext "On request" yields " On request".
            return packageprice + " " + pricetext;

        }
        /// <summary>
        /// Produces the same labels as the session-based overload, but currency, rate and decimal
        /// pattern come from the arguments. The configured Currency_DecimalDigit_Format is used
        /// only when CurrencyRate is null.
        /// </summary>
        public static string getPackagePrice(decimal? price, string pricetext, string Currency, decimal? CurrencyRate, string DecimalDigit)
        {
            string packageprice = "";



            string format = Value("Currency_DecimalDigit_Format");
            if (format == "" || format == null)
            {
                format = "0";
            }
            // Conversion needs both a price and a rate, and in that case pricetext is not
            // appended.
            if (price != null && CurrencyRate != null)
            {
                packageprice = ((Currency != null ? Currency : "")
                                   + " " + getMyCurrency1(Convert.ToDecimal(price),DecimalDigit,CurrencyRate).ToString() + " ");
                return packageprice;
                
            }
            if (price != null)
            {
                packageprice = (Convert.ToString(Convert.ToDecimal(price).ToString(format)));
                return packageprice + " " + pricetext;
            }
            return packageprice + " " + pricetext;

        }
        #endregion
        #region Bundle Fare Condition

        /// <summary>
        /// Decides from a result's Supplier whether bundle fare options apply. Most listed
        /// providers return true outright. One depends on the result's price type being "N", and
        /// two depend on the configuration flags read below being "1". Any provider not listed
        /// returns false.
        /// </summary>
        public static bool IsBundelFare(AirResult airResult)
        {
            bool showOptions = false;


            TalviNex.En_Provider cl;
            // The return value is ignored, and matching is case-sensitive. A null or unparsable
            // Supplier leaves cl at En_Provider's zero value, which then goes through the switch
            // like any parsed provider.
            Enum.TryParse(airResult.Supplier, out cl);

            // Both flags are read before the switch whatever the provider. A missing key becomes
            // "0", so the flagged providers stay off unless their key holds "1". A present key is
            // looked up twice, since Value is called again for the result.
            string Pegasus_V21_3_IsActive = (string.IsNullOrEmpty(Value("Pegasus_V21_3_IsActive"))) ? "0" : Value("Pegasus_V21_3_IsActive").ToString();
            string PKFares_IsNewVersion = (string.IsNullOrEmpty(Value("PKFares_IsNewVersion"))) ? "0" : Value("PKFares_IsNewVersion").ToString();
            switch (cl)
            {
                case TalviNex.En_Provider.TC75735:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_SenegalAir:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Condor:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Galileo:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TUI:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_LOT:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC56033:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC63118:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Czech:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC53483:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Neos:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC54749:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC51676:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_AirMalta:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Belavia:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC59972:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TFly:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Transavia:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC79353:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_AirBaltic:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.NewSkies:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Aegean:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Eurowings:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Amadeus:
                    if (airResult.Amadeus_PriceType == "N")
                    {
                        showOptions = true;
                    }
                    else
                    {
                        showOptions = false;
                    }
                    break;
                case TalviNex.En_Provider.Travelport_Cabo:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC72264:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Thai:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.TC76206:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Travelport_Norwegian:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Worldspan:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.Pegasus:
                    // Without the flag, showOptions keeps its initial false.
                    if (Pegasus_V21_3_IsActive == "1")
                    {
                        showOptions = true;
                    }
                    break;
                case TalviNex.En_Provider.Travelport_Itek:
                    showOptions = true;
                    break;
                case TalviNex.En_Provider.PKFares:
                    if (PKFares_IsNewVersion == "1")
                    {
                        showOptions = true;
                    }
                    else
                    {
                        showOptions = false;
                    }
                    break;
                default:
                    showOptions = false;
                    break;
            }
            return showOptions;
        }
        /// <summary>
        /// Returns false for the two listed providers and true for every other Supplier. A Supplier
        /// that fails to parse is judged by whatever En_Provider's zero value is.
        /// </summary>
        public static bool HideFareRules(AirResult airResult)
        {
            bool showOptions = true;


            TalviNex.En_Provider cl;
            Enum.TryParse(airResult.Supplier, out cl);
            switch (cl)
            {
                case TalviNex.En_Provider.AirEuropa:
                    showOptions = false;
                    break;
                case TalviNex.En_Provider.AirEuropaNDC:
                    showOptions = false;
                    break;
            }
            return showOptions;
        }
        /// <summary>
        /// Returns true only when Supplier parses to the single listed provider. An unparsable
        /// Supplier gives false unless En_Provider's zero value is that provider.
        /// </summary>
        public static bool ShowCorelationAdult(AirResult airResult)
        {
            bool showOptions = false;


            TalviNex.En_Provider cl;
            Enum.TryParse(airResult.Supplier, out cl);
            switch (cl)
            {
                case TalviNex.En_Provider.NewSkies:
                    showOptions = true;
                    break;
            }
            return showOptions;
        }

        #endregion
    }
}
