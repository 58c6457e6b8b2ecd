/*
 * Builds a fixed list of folders under the wwwroot folder of the host's content root and creates
 * each one that is missing. All of this runs in the static constructor of the partial class
 * CommonBL, so it happens once per process, the first time CommonBL is touched. Every entry
 * follows the same pattern: join ContentRootPath, "wwwroot" and a relative literal whose "~" is
 * removed and whose slashes become separators, store the result in the shared local temp, then
 * call CreateDirectory if Directory.Exists reports the folder absent. After the list, a guarded
 * step copies the BCC address of the first portal settings entry into Utility.BccEmailId, and any
 * error in that step is logged and swallowed. The host environment, and for the BCC copy the
 * portal settings, must be ready before any CommonBL member is first used.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using ZentaVik;
using MELTAFEN;
using System.Web;
using TalviNex;

namespace VALDEDOR
{
    /// <summary>
    /// Static helper class whose static constructor prepares the site's folders under the web root
    /// once per process, before any member of CommonBL is first used.
    /// </summary>
    public static partial class CommonBL
    {
        /// <summary>
        /// Runs once per process, before CommonBL is first used. Only the BCC step at the end is
        /// inside a try block. If any directory step before it throws (no access rights, bad path,
        /// read-only disk), the exception escapes as a TypeInitializationException, and every later
        /// use of CommonBL fails for the life of the process.
        /// </summary>
        static CommonBL()
        {
            // Reused for every path below. At the catch block it still holds the last directory
            // path built, not anything about the BCC setting.
            string temp = "";
            // Member access binds tighter than +, so the Replace calls change only the literal and
            // not ContentRootPath. Example: "/Uploads/CustomerLogo/Large" becomes
            // "\Uploads\CustomerLogo\Large", and the result is ContentRootPath +
            // "wwwroot\Uploads\CustomerLogo\Large". No separator is added between ContentRootPath
            // and "wwwroot", so the path is only right when ContentRootPath ends with one.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CustomerLogo/Large".Replace("~", "").Replace("/", @"\");

            // Directory.CreateDirectory already does nothing when the folder exists, so this check
            // only skips the call; removing it would not change the result.
            if (!Directory.Exists(temp))
            {
                // The DirectoryInfo that CreateDirectory returns is dropped, because the call is
                // made only to put the folder on disk. Static constructors run under the runtime's
                // type-initialization lock. Any other thread that touches CommonBL while this list
                // is being processed therefore waits until the whole constructor, BCC step
                // included, has finished.
                Directory.CreateDirectory(temp);
            }

             // Same pattern with a different last segment: "/Uploads/CustomerLogo/Medium" becomes
             // "\Uploads\CustomerLogo\Medium". On a first run the Uploads and CustomerLogo levels
             // already exist from the Large entry, so this call adds only Medium. If
             // ContentRootPath were null, + would treat it as an empty string. The result would
             // then be the relative path "wwwroot\Uploads\CustomerLogo\Medium", which Directory
             // resolves against the process's current directory.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CustomerLogo/Medium".Replace("~", "").Replace("/", @"\");
            // Directory.Exists does not throw for a path it cannot examine. It returns false for
            // an invalid path or one the process has no permission to read, so such a case falls
            // through to CreateDirectory, and that call is where the exception is raised.
            if (!Directory.Exists(temp))
            {
                // If a file, not a folder, already has this name, Exists returns false and
                // CreateDirectory throws an IOException. Nothing in this part of the constructor
                // catches it, so the remaining entries and the BCC step never run.
                Directory.CreateDirectory(temp);
            }
             // Large, Medium and Small are sibling folders that do not depend on one another, so
             // their order in the list does not change what ends up on disk.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CustomerLogo/Small".Replace("~", "").Replace("/", @"\");
            // CommonBL is partial, and a type can have only one static constructor across all its
            // parts. Any other setup of the class's static state therefore has to go into this
            // same constructor or into static field initializers, which run before this body.
            if (!Directory.Exists(temp))
            {
                // The constructor is triggered by the first access to any static member of
                // CommonBL, in any of its partial parts. A call that has nothing to do with files
                // still pays for this whole list the first time.
                Directory.CreateDirectory(temp);
            }

             // Every entry rebuilds its path from ContentRootPath instead of adjusting the
             // previous value of temp. An entry can therefore be moved or deleted without changing
             // the path any other entry produces; the only link between entries is the parent
             // folders that one of them may already have created.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CorporateLogo/Large".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                // If another process creates the folder between the Exists check and this call,
                // CreateDirectory returns the existing folder without error, so the
                // check-then-create pair does not fail in that case.
                Directory.CreateDirectory(temp);
            }

             // Worked example: with ContentRootPath "D:\app\" this yields
             // "D:\app\wwwroot\Uploads\CorporateLogo\Medium". The only part that differs from the
             // Large entry above is the last segment.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CorporateLogo/Medium".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CorporateLogo/Small".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // Here Small comes before Medium and Large, the reverse of the order used for the
             // customer and corporate logo folders. Siblings do not depend on each other, so
             // either order gives the same tree.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Small".Replace("~", "").Replace("/", @"\");

            // Once the folders exist, a later process start finds each of them at this check, so
            // the constructor then only reads the disk. A folder deleted while the process is
            // running is not recreated, because this code runs only at type initialization.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Medium".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/SubAgencyLogo/Large".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             // CompanyLogo uses the same Small, Medium and Large set as the sub-agency folders.
             // Each size needs its own entry, because a CreateDirectory call creates only the
             // levels on its own path and never any siblings.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Small".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                // For a missing folder an entry costs two file-system calls, and for a present
                // folder one. The constructor's run time grows with the length of this list and
                // the speed of the disk, and every first caller of CommonBL waits for it.
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Medium".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CompanyLogo/Large".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             // A literal without "~" is unaffected by the first Replace. "/Profiles" and
             // "~/Profiles" give the same path.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Profiles".Replace("~", "").Replace("/", @"\");

            // Example: with ContentRootPath "D:\app\" this checks "D:\app\wwwroot\Profiles", a
            // folder directly under wwwroot rather than under Uploads.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             // A leading "~" is removed before the slashes are converted. Example:
             // "~/Uploads/CkFinder/Announcement" becomes "\Uploads\CkFinder\Announcement".
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/CkFinder/Announcement".Replace("~", "").Replace("/", @"\");

            // On a first run this call also creates the intermediate level under Uploads that
            // holds Announcement. A verbatim lower-case entry further down checks the same letters
            // and relies on the file system to decide whether that is the same folder.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // Unlike the entries around it, this one uses the char overload Replace('/',
             // Path.DirectorySeparatorChar). On Windows that separator is a backslash, so
             // "~/ServiceRQRS/MyLogs" still becomes "\ServiceRQRS\MyLogs", the same as the string
             // overload gives. On a platform whose separator is '/', the slashes stay as written.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MyLogs".Replace("~", "").Replace('/', Path.DirectorySeparatorChar);

            // On a first run this call creates the ServiceRQRS level as well. Each later
            // ServiceRQRS entry then adds only its own last folder beneath it.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // This entry goes back to the string overload. Replace("/", @"\") writes a backslash
             // whatever the platform, so "~/ServiceRQRS/Hotel" becomes "\ServiceRQRS\Hotel".
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Hotel".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             // Replace("~", "") removes every tilde in the literal, not only a leading one. A
             // literal such as "~/a~b" would become "/ab" before its slashes are converted.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GTA".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/DOTW".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             // Each ServiceRQRS entry stands alone. Deleting one only stops its own folder from
             // being created, because any remaining ServiceRQRS entry still creates the shared
             // parent.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GTE".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TravelPort".Replace("~", "").Replace("/", @"\");

            // A new folder is added with one more assignment and Exists/CreateDirectory pair of
            // this form. Its position within the list does not matter, but an entry that throws
            // stops every entry after it.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/IBOSS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TuneProtect".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // Nothing in the constructor checks a path's length or characters before handing it
             // to Directory. A path the file system rejects makes Exists return false and then
             // surfaces as an exception from CreateDirectory.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/STFS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Etravel".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Traacs".Replace("~", "").Replace("/", @"\");

            // The entries run one after another on the same thread, so each Exists call sees the
            // result of every CreateDirectory made before it in this list.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Catalyst".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/EBOOS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Sabre".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirArabia".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // Repeats the path from the entry above. The Exists check then returns true, so this
             // entry and the next two create nothing.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirArabia".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirArabia".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirArabia".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SAPRequest".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             // Characters other than "~" and "/" pass through both Replace calls unchanged.
             // "~/ServiceRQRS/SMS_Service" becomes "\ServiceRQRS\SMS_Service", with the underscore
             // kept as written.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SMS_Service".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/FlyDubai".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirIndiaExpress".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TBO".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/24x7".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AIG".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Iraq".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RefundProtect".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Goldmedal".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/STP".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             // Worked example: with ContentRootPath "D:\app\" this gives
             // "D:\app\wwwroot\ServiceRQRS\WebService".
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/WebService".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/CarbonEmission".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Flybaghdad".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/NDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Emirates".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Kiwi".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Pobeda".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             // This entry returns to the Uploads parent in the middle of the ServiceRQRS entries.
             // Parents are not grouped in this list, and grouping them would not change the
             // resulting tree.
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/PobedaSupplierLocation".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Yalago".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ViaCom".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AmadeusQuick".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Jambojet".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Flynas".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GoFirst".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Indigo".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Ukraine".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Pegasus".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Jazeera".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AirSial".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/BraveVo".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Kplus".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MultireisenFlight".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Myanmar".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SereneAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Spicejet".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Ariana".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/URAirlines".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/FlyEgypt".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/LoyaltyReward".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Apiso".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/HotelBeds".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/WIS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GIG".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/VCC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TeamAmerica".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TravelFusion".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/HooJooZat".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Amadeus".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Another folder placed directly under wwwroot. The underscores in its name are left
            // alone by both Replace calls.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/GTA_CDN_Certi_File".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            //Visa Documents here
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDocuments".Replace("~", "").Replace("/", @"\");
            // The VisaDocuments folder created here later gains temp and VMSDocuments children
            // through their own entries, and both of those calls find this level already present.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaPostedApplication".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // SampleFile gets two children further down, VisaDocuments and Customer.
            // SampleFile\VisaDocuments is a different folder from the top-level VisaDocuments
            // above, because their parents differ.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // CreateDirectory also creates any missing parent folders, so the order of parent and
            // child entries in this list does not matter.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/VisaDocuments".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Creates VisaDownload as a side effect, before its own entry below is reached.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDownload/Rnttemp".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Only the temp level is new here, because VisaDocuments already exists from its own
            // entry above.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDocuments/temp".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDownload".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/LOH".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/WTS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ELP".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Sabre was already handled earlier in this list, so this entry finds the folder and
            // does nothing.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Sabre".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Marhaba".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Almenix".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AXA".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Here the parent entry comes first, so the TravellersDocument entry below adds a
            // single level. Swapping the two would leave the same tree, with the parent's own
            // check then finding it present.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PackageDocument".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PackageDocument/TravellersDocument".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Quotation and the later QuotationDocument folder are separate siblings under
            // wwwroot, and neither entry creates the other.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Quotation".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PDF".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // The Itinerary level has no entry of its own and is created by this call. The
            // MasterPNR entry below then adds a sibling next to MasterPNRTransections.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNR".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/LPOAttachment".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // The doubled semicolon is an empty statement and has no effect.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/AlmenixSupplierLocation".Replace("~", "").Replace("/", @"\");;
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SalesSlips".Replace("~", "").Replace("/", @"\");;
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/TRRequest".Replace("~", "").Replace("/", @"\");;
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/InsurancePDF".Replace("~", "").Replace("/", @"\");;
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Uploads\Config is a different folder from the ServiceRQRS\Config folder further
            // down; the two share only their last segment.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/Config".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // On a first run this creates Content and Content\Site. The Theme, AddDestination,
            // B2CZipTempFolder and imagescustomize entries below then add only their last level.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Content/Site/PortalSettingsBannerImage".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/Site/Theme".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/Site/AddDestination".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/Site/B2CZipTempFolder".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/Site/imagescustomize".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // OriginalFiles sits directly under Content, one level above the Content\Site folders,
            // so it does not depend on whether any Site entry ran.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Content/OriginalFiles".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Built as one verbatim literal with backslashes, with no Replace step. It ends in the
            // same kind of path as the other entries.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot\uploads\ckfinder";

            // On a case-insensitive file system, as is usual on Windows, "uploads" and "Uploads"
            // name the same folder. This check then finds the folder the Announcement entry
            // already built, and nothing is created. On a case-sensitive file system the two are
            // different names, and a second, lower-case tree is made here.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Worked example: with ContentRootPath "D:\app\" this gives
            // "D:\app\wwwroot\Uploads\LocalResource".
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/LocalResource".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ISA".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // This ServiceRQRS\Booking folder is separate from the Booking folder created later
            // under WebSupplier's subfolder, since their parents differ.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Booking".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Restel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/W2M".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Irix".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Akbar".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RatesPro".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/DWT".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/STPHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/STBEVisa".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TravelGateX".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MultireisenHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/IrixHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RezLive".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/DidaTravel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // No Replace step is applied, so the literal itself must already use backslashes. With
            // ContentRootPath "D:\app\" the result is "D:\app\wwwroot\QuotationDocument".
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot\QuotationDocument";

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // The trailing "/" becomes a trailing backslash. CreateDirectory accepts it and
            // creates the same folder as without it.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/".Replace("~", "").Replace("/", @"\");
            // CMS_Image is listed before its children, so Banner, Category and the other subfolder
            // entries each add one level. Further CMS_Image subfolders appear spread out lower in
            // the list.
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Example: "/Uploads/CMS_Image/Banner/" becomes "\Uploads\CMS_Image\Banner\". The
            // CMS_Image entry just above means that only Banner is new on a first run.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Banner/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Category/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/DeepLink/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Destination/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Package/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // This entry breaks the run of CMS_Image entries. It also creates CorporateTraveler,
            // which has no entry of its own, together with File beneath it.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/CorporateTraveler/File".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Slider/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // ServiceRQRS\Config is a separate folder from Uploads\Config above; only the last
            // segment is shared.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Config".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Hotel/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Deals/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Nomad/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/AirlineLogo/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Template/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Creates CMS_Image\PackageAmenitiesMaster as well, since missing parent folders are
            // made along the way.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/PackageAmenitiesMaster/Small/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // PackageAmenitiesMaster already exists from the Small entry just above, so only Large
            // is new here.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/PackageAmenitiesMaster/Large/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/ResellServices".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // WebSupplier sits directly under wwwroot, and the next entries build two more levels
            // beneath it.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // WebSupplier already exists from the entry above, but this entry would create it even
            // if that entry were removed.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Each of the four entries starting here adds one leaf under the same WebSupplier
            // subfolder. That subfolder exists from the entry above, so each of these calls
            // creates exactly one folder on a first run.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/Search".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/Booking".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/BookingConfirm".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/WebSupplier/Flyadeal/BookingPending".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // This folder shares its last segment with the WebSupplier subfolder above but lives
            // under ServiceRQRS. The two are separate folders, and each needs its own entry.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Flyadeal".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/AASegmentFile".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // This is another use of the char overload with Path.DirectorySeparatorChar. On
            // Windows, "~/ServiceRQRS/SystemLogs" becomes "\ServiceRQRS\SystemLogs", the same form
            // as the backslash entries.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SystemLogs".Replace("~", "").Replace('/', Path.DirectorySeparatorChar);
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Example: "~/TopupReceipt/" loses its tilde and then becomes "\TopupReceipt\", a
            // direct child of wwwroot with a trailing backslash.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/TopupReceipt/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Credimax".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/CyberSource".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TessPayment".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ZainCash".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AmadeusNDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Another verbatim literal with the same result form as the Replace-based entries.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + @"wwwroot\ServiceRQRS\Tabby";
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/FlyJinnah".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Expedia".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Ralvivio".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Tabadul".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ITrip".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Hotelaat".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Paximum".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TouraBooking".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/BilletBank".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SalamAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Whatsapp".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Bondai".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MahanAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AkasaAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
             temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/USBangla".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Tripathon".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RateHawk".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/HotelRack".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Oriental".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/FitsAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/BadrAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // PaymentRequestPDF is another direct child of wwwroot placed among the ServiceRQRS
            // entries. Its position only decides when it is created during this run, not where it
            // is created.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/PaymentRequestPDF".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }


            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Sbravetec".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/PayPal".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MystiFly".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SereneAirQuick".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/QIC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ChamWings".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/KamAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // On a first run this creates CMS_Image\Blog, and the Cover entry that follows adds
            // one level under it.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            // Example: "/Uploads/CMS_Image/Blog/Cover/" becomes "\Uploads\CMS_Image\Blog\Cover\",
            // and only Cover is new because Blog exists from the entry above.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/CMS_Image/Blog/Cover/".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/PayTab".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/PIAHITIT".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/AegeanAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/WithinEarth".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/PKFares".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/FlyErbil".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/QiCard".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TravelPortNDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/VerteilNDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // BranchLogo repeats the Small, Medium and Large set used by the other logo folders,
            // created here in that order under Uploads.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Small".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Medium".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "/Uploads/BranchLogo/Large".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Flytoday".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ZaldarelVMS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/MPGS".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Infinito".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // This is the third use of the char overload. On Windows,
            // "~/VisaDocuments/VMSDocuments" becomes "\VisaDocuments\VMSDocuments", and only
            // VMSDocuments is new because VisaDocuments exists from its earlier entry.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/VisaDocuments/VMSDocuments".Replace("~", "").Replace('/', Path.DirectorySeparatorChar);
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/IKGlobal".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Fly4All".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/OmanAir".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TBOHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Fly4AllHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/CloudFares".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Babylon".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SQNDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/ServiceFeeReport".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TKNDC".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/TravelPortHotel".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // BookingModification goes under Uploads and has no link on disk to the
            // ServiceRQRS\Booking folder.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/BookingModification".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/ClearSale".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/UmbrellaUser".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // UDIDFile has no entry of its own and is created by this call together with File.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/UDIDFile/File".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Umbrella".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Payfort".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/Customer".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            // Uploads\Customer and SampleFile\Customer share only their last segment. SampleFile
            // already exists from its earlier entry, so this call adds just Customer.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/SampleFile/Customer".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RateTiger".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Lemonde".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GRN".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SECMemID".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/CounterMan".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GTRSystem".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/NeoLeap".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/BounzPoint".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/CloudFaresTK".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Cockpit".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);

            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/SabreNDC".Replace("~", "").Replace("/", @"\");

            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Bookingagora".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/UltraMsg".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Almosafer".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);

            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Ibyta".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/Geidea".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Uploads/SupplierWiseLocation".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/RazorPay".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
            {
                Directory.CreateDirectory(temp);
            }

            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/GIATA".Replace("~", "").Replace("/", @"\");
            // Without braces, only the single CreateDirectory line below is governed by the if.
            if (!Directory.Exists(temp))
                Directory.CreateDirectory(temp);

            // This is the last folder entry. The BCC copy after it runs only once every entry
            // above has finished without throwing. That copy happens only during type
            // initialization, so a later change to the portal settings does not reach
            // Utility.BccEmailId through this code. If the first settings entry is itself null,
            // reading BCC_EmailID throws, and the catch logs it in the same way as the empty-list
            // case.
            temp = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/ServiceRQRS/NesmaAirline".Replace("~", "").Replace("/", @"\");
            if (!Directory.Exists(temp))
                Directory.CreateDirectory(temp);

            // The try covers only the BCC copy. Failures in the directory steps above are not
            // caught here.
            try
            {
                // The null check skips the copy when the portal settings have not been loaded, so
                // BccEmailId keeps whatever value it already had. The settings must be loaded
                // before CommonBL is first used for the copy to happen.
                if (TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS != null)
                {
                    // Reads only the first settings entry. An empty list makes [0] throw; the
                    // catch below logs that and leaves BccEmailId unchanged. Any other entries are
                    // ignored.
                    Utility.BccEmailId = TalviNex.OBVATOStaticData.ST_PORTAL_SETTINGS[0].BCC_EmailID;
                }
            }
            catch (Exception ex)
            {
                // Logs the error and swallows it, so the static constructor still finishes and
                // CommonBL stays usable without the BCC value. The path in the message is the last
                // directory handled, not a cause of this error.
                ZentaVik.Log.Error("Error in CreateDirectory CommonBL Dirctory " + temp, ex);
            }
        }
    }
}
