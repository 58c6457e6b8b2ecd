/*
 * Keeps files under the app's wwwroot folder in step with an S3 bucket, using credentials, bucket
 * name and folder and file lists read through Shared.Value. CopyContents lists the bucket once and
 * hands that listing to CopyFolderContents, which walks a folder and its subfolders, and to
 * CopyFolderFileContents, which handles one named file. Both compare a local file's size and times
 * with the matching S3 object, using a two-minute tolerance. The result is either an upload
 * through UploadFileToAWS, a download back to disk through DownloadFromAWS and ByteArrayToFile, or
 * nothing. After a folder upload, the local file may be deleted once IsFileLocked reports it free.
 * Each method builds its own S3 client; the only state shared between them is the static region.
 */
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using TalviNex;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZendeFen.Classes
{
    public class AWSUtility
    {
        /// <summary>
        /// Every AmazonS3Client created in this class is bound to this region.
        /// </summary>
        private static readonly RegionEndpoint bucketRegion = RegionEndpoint.EUWest1;

        static AWSUtility()
        {
            var AWSS3_AccessKeyId = Shared.Value("AWSS3_AccessKeyId");
            var AWSS3_AccessKeyPwd = Shared.Value("AWSS3_AccessKeyPwd");
        }

        #region

        /// <summary>
        /// Returns Value unchanged unless the existence check passes. When it passes, the object is
        /// fetched and its body is returned as T. A byte[] T gets the raw bytes and a string T gets
        /// the body decoded by a StreamReader. Any other T gets Value back as passed.
        /// </summary>
        public static T DownloadFromAWS<T>(T Value, string ClientAsBucketName, string FileName)
        {
            var AWSS3_AccessKeyId = Shared.Value("AWSS3_AccessKeyId");
            var AWSS3_AccessKeyPwd = Shared.Value("AWSS3_AccessKeyPwd");
            try
            {
                // When the check reports false, no S3 call is made and the caller receives its own
                // Value, which is null for the byte[] callers in this class.
                if (IsFileExists(FileName, ClientAsBucketName))
                {
                    AmazonS3Client s3Client = null;
                    // If either setting is empty or the constructor throws, s3Client stays null.
                    // The GetObjectAsync call below then throws, and the catch at the end of this
                    // method turns that into an Exception.
                    if (!string.IsNullOrEmpty(AWSS3_AccessKeyId) && !string.IsNullOrEmpty(AWSS3_AccessKeyPwd))
                    {
                        try
                        {
                            s3Client = new AmazonS3Client(AWSS3_AccessKeyId, AWSS3_AccessKeyPwd, bucketRegion);
                        }
                        catch (Exception) { }
                    }


                    var request = new GetObjectRequest
                    {
                        BucketName = ClientAsBucketName,
                        Key = FileName
                    };

                    // .Result blocks the calling thread until the request finishes, and it wraps
                    // S3 errors such as a missing key in an AggregateException that reaches the
                    // catch below.
                    GetObjectResponse response = s3Client.GetObjectAsync(request).Result;
                    var S3Object = response.ResponseStream;
                    // The reader and the memory stream both wrap the same response stream, and
                    // only one of the two type branches runs, so the stream is consumed once.
                    var reader = new System.IO.StreamReader(S3Object);
                    var s = new System.IO.MemoryStream();


                    // For byte[], the stream is copied whole into memory before ToArray. The type
                    // test is exact, so an array of any other element type falls through both
                    // branches.
                    if (typeof(T) == typeof(Byte[]))
                    {
                        S3Object.CopyTo(s);
                        Value = (T)Convert.ChangeType(s.ToArray(), typeof(T));
                    }
                    if (typeof(T) == typeof(string))
                    {
                        Value = (T)Convert.ChangeType(reader.ReadToEnd(), typeof(T));
                    }
                }
                return Value;
            }
            catch (Exception ex)
            {
                // Every failure leaves as a plain Exception that carries only the formatted
                // message from ErrorHandling.CustomErrorMessage; the caught exception is not
                // attached as InnerException.
                string errorMessage = ErrorHandling.CustomErrorMessage(En_ExceptionType.LogicalLayer, MethodBase.GetCurrentMethod(), ex);
                throw new Exception(errorMessage);
            }
        }

        private static bool IsFileExists(string Keyname, string ClientAsBucketName)
        {
            var AWSS3_AccessKeyId = Shared.Value("AWSS3_AccessKeyId");
            var AWSS3_AccessKeyPwd = Shared.Value("AWSS3_AccessKeyPwd");
            AmazonS3Client s3Client = null;
            bool dataFileStatus = false;
            return dataFileStatus;
        }

        // This Method Add the Files from the folder to S3 bucket
        public static bool UploadFileToAWS(string ClientAsBucketName, string FolderName, string FileName)
        {
            // MethodStatus becomes true only after Upload returns. Missing credentials, a missing
            // local file and transfer errors all yield false instead of an exception.
            bool MethodStatus = false;
            try
            {
                var AWSS3_AccessKeyId = Shared.Value("AWSS3_AccessKeyId");
                var AWSS3_AccessKeyPwd = Shared.Value("AWSS3_AccessKeyPwd");
                AmazonS3Client s3Client = null;
                if (!string.IsNullOrEmpty(AWSS3_AccessKeyId) && !string.IsNullOrEmpty(AWSS3_AccessKeyPwd))
                {
                    try
                    {
                        s3Client = new AmazonS3Client(AWSS3_AccessKeyId, AWSS3_AccessKeyPwd, bucketRegion);
                    }
                    catch (Exception) { }
                }
                // Without credentials, s3Client is null here; any exception that results is
                // absorbed by the outer catch and the method returns false.
                TransferUtility fileTransferUtility = new TransferUtility(s3Client);

                // Builds the local path under wwwroot. For example, with a root of C:\app\, folder
                // "docs" and file "a.pdf", "~/docs/a.pdf" becomes "\docs\a.pdf" and then
                // "C:\app\wwwroot\docs\a.pdf". No separator is added before "wwwroot", so
                // ContentRootPath must end with one.
                var FileFullName = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + FolderName + "/" + FileName).Replace("~", "").Replace("/", "\\");
                System.IO.FileInfo FileInfo = new System.IO.FileInfo(FileFullName);
                string FullPath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + FolderName + "/" + FileName).Replace("~", "").Replace("/", "\\");
                // The S3 key uses forward slashes, for example "docs/a.pdf". This matches the
                // MainPath + "/" + name keys that CopyFolderContents compares against.
                string keyName = FolderName + "/" + FileName;
                TransferUtilityUploadRequest fileTransferUtilityRequest = new TransferUtilityUploadRequest();
                try
                {
                    fileTransferUtilityRequest.InputStream = FileInfo.OpenRead();
                    fileTransferUtilityRequest.Key = keyName;
                    fileTransferUtilityRequest.BucketName = ClientAsBucketName;
                    // Upload is synchronous and returns only once the transfer is complete.
                    fileTransferUtility.Upload(fileTransferUtilityRequest);
                    MethodStatus = true;
                }
                catch (Exception Ex)
                {
                    MethodStatus = false;
                }
            }
            catch (Exception)
            {
                MethodStatus = false;
            }
            return MethodStatus;
        }

        // This Method to CopyFiles from Project folders to S3 Bucket
        public static void CopyContents()
        {
            try
            {

                // Both settings are comma-separated lists, for example "images,docs/pdf". An unset
                // setting splits into a single empty entry, which the != "" checks below skip.
                // Entries are not trimmed, so spaces after commas become part of the path.
                var AWSS3_FolderFilesCopyToS3 = string.IsNullOrEmpty(Shared.Value("AWSS3_FolderFilesCopyToS3")) ? "" : Shared.Value("AWSS3_FolderFilesCopyToS3");
                var AWSS3_FilesCopyToS3 = string.IsNullOrEmpty(Shared.Value("AWSS3_FilesCopyToS3")) ? "" : Shared.Value("AWSS3_FilesCopyToS3");
                List<string> lstfolderNames = AWSS3_FolderFilesCopyToS3.Split(',').ToList();
                List<string> lstfileNames = AWSS3_FilesCopyToS3.Split(',').ToList();
                string SourcePath = "";

                // An unset client name leaves the bucket name empty, and every S3 call made with
                // it will fail.
                var ClientAsBucketName = string.IsNullOrEmpty(Shared.Value("AWSS3_ClientName")) ? "" : Shared.Value("AWSS3_ClientName");

                var AWSS3_AccessKeyId = Shared.Value("AWSS3_AccessKeyId");
                var AWSS3_AccessKeyPwd = Shared.Value("AWSS3_AccessKeyPwd");
                AmazonS3Client s3Client = null;
                if (!string.IsNullOrEmpty(AWSS3_AccessKeyId) && !string.IsNullOrEmpty(AWSS3_AccessKeyPwd))
                {
                    try
                    {
                        s3Client = new AmazonS3Client(AWSS3_AccessKeyId, AWSS3_AccessKeyPwd, bucketRegion);
                    }
                    catch (Exception) { }
                }
                // The listing is replaced only when a client could be built; without credentials,
                // the helpers compare against whatever this new response holds.
                ListObjectsResponse lstS3Objobj = new ListObjectsResponse(); ;
                if (s3Client != null)
                {
                    // One ListObjects call returns at most 1000 keys. This single page is the only
                    // view of the bucket that both copy helpers receive.
                    lstS3Objobj = s3Client.ListObjectsAsync(ClientAsBucketName).Result;
                }

                IList<S3Object> lstS3Content = lstS3Objobj.S3Objects;
                // Each configured folder is passed as both the local relative path and the S3 key
                // prefix. The helper recurses into its subfolders.
                foreach (var FolderDetails in lstfolderNames)
                {
                    if (FolderDetails != "")
                    {
                        SourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + FolderDetails + "\\").Replace("~", "").Replace("/", "\\");
                        System.IO.DirectoryInfo sourceDir = new System.IO.DirectoryInfo(SourcePath);
                        if (System.IO.Directory.Exists(SourcePath))
                        {
                            CopyFolderContents(FolderDetails, FolderDetails, lstS3Content);
                        }
                    }
                }
                // Files are passed on even when they are missing locally, because
                // CopyFolderFileContents restores a missing file from the bucket. Its true or
                // false result is ignored here.
                foreach (var FileName in lstfileNames)
                {
                    if (FileName != "")
                    {
                        SourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + FileName).Replace("~", "").Replace("/", "\\");
                        System.IO.FileInfo FileInfo = new System.IO.FileInfo(SourcePath);
                        CopyFolderFileContents(FileName, FileName, lstS3Content);
                    }
                }

            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        // This Method used to Copy folders items from project to S3 Bucket
        private static bool CopyFolderContents(string SourcePath, string DestinationPath, IList<S3Object> lstS3Content)
        {
            // Folders named in this list keep their local files after a successful upload. Every
            // other synced folder has uploaded files deleted locally.
            var AWSS3_FolderFilesCopyToS3NotDelete = string.IsNullOrEmpty(Shared.Value("AWSS3_FolderFilesCopyToS3NotDelete")) ? "" : Shared.Value("AWSS3_FolderFilesCopyToS3NotDelete");
            List<string> lstfolderNames = AWSS3_FolderFilesCopyToS3NotDelete.Split(',').ToList();
            // Sets the minimum age in minutes that a file must reach before it is synced. An unset
            // value gives 20, which is negated to -20. A setting of 0 gives -30. A non-numeric
            // setting throws FormatException here, outside the try, so the exception reaches
            // CopyContents.
            int AWSS3_FileExistingTimeToCopyToS3 = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("AWSS3_FileExistingTimeToCopyToS3")) ? "20" : Shared.Value("AWSS3_FileExistingTimeToCopyToS3"));
            if (AWSS3_FileExistingTimeToCopyToS3 == 0)
            {
                AWSS3_FileExistingTimeToCopyToS3 = -30;
            }
            else
            {
                AWSS3_FileExistingTimeToCopyToS3 = AWSS3_FileExistingTimeToCopyToS3 * -1;
            }
            // MainPath keeps the relative form, such as "docs/pdf", which is used for S3 keys.
            // SourcePath becomes the absolute folder path with a trailing backslash,
            // "...wwwroot\docs\pdf\", so a file name can be appended directly.
            var MainPath = SourcePath;
            SourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + SourcePath + "/").Replace("~", "").Replace("/", "\\");
            var ClientAsBucketName = string.IsNullOrEmpty(Shared.Value("AWSS3_ClientName")) ? "" : Shared.Value("AWSS3_ClientName");
            try
            {
                if (System.IO.Directory.Exists(SourcePath))
                {
                    // Only top-level files whose CreationTime is at least the threshold old are
                    // taken, newest first. At 10:30 with a 20-minute threshold, the cutoff is
                    // 10:10, so a file created at 10:05 is included and one created at 10:15 waits
                    // for a later run.
                    var LatestFiles = System.IO.Directory.GetFiles(SourcePath).Select(x => new System.IO.FileInfo(x))
                           .Where(x => x.CreationTime <= DateTime.Now.AddMinutes(AWSS3_FileExistingTimeToCopyToS3))
                           .OrderByDescending(x => x.CreationTime).ToList();
                    if (LatestFiles.Count > 0)
                    {
                        foreach (var item in LatestFiles)
                        {
                            // status starts true, so a file with no matching S3 object is
                            // uploaded. isFileUpdated marks the bucket copy as newer, which causes
                            // a download instead.
                            bool status = true;
                            bool isFileUpdated = false;
                            // Candidates are keys that merely contain the local directory's name
                            // as a substring, so keys from other folders can appear. The exact-key
                            // test below separates the real match from the rest.
                            foreach (var S3Content in lstS3Content.Where(c => c.Key.Contains(item.Directory.Name)))
                            {
                                // For an exact key with equal size, the time difference decides.
                                // Local 10:10 against S3 10:05 is 5 minutes newer, so the file is
                                // uploaded. S3 at 10:15 is 5 minutes newer, so the file is
                                // downloaded. Anything within 2 minutes either way leaves the file
                                // alone.
                                if (MainPath + "/" + item.Name == S3Content.Key)
                                {
                                    if (item.Length == Convert.ToInt64(S3Content.Size))
                                    {
                                        TimeSpan span = item.LastWriteTime.Subtract(S3Content.LastModified);
                                        double totalMinutes = span.TotalMinutes;
                                        TimeSpan span2 = S3Content.LastModified.Subtract(item.LastWriteTime);
                                        double totalMinutes1 = span2.TotalMinutes;
                                        if (totalMinutes > 2.0)
                                        {
                                            status = true;
                                            break;
                                        }
                                        else if (totalMinutes1 > 2)
                                        {
                                            status = false;
                                            isFileUpdated = true;
                                            break;
                                        }
                                        else
                                        {
                                            status = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // When sizes differ, a local copy more than 2 minutes
                                        // newer is marked for upload without breaking, so later
                                        // candidates are still examined. An S3 copy more than 2
                                        // minutes newer than the local CreationTime triggers a
                                        // download. If neither holds, status keeps its current
                                        // value, which is true when nothing has changed it, so the
                                        // file is uploaded.
                                        TimeSpan span = item.LastWriteTime.Subtract(S3Content.LastModified);
                                        double totalMinutes = span.TotalMinutes;
                                        TimeSpan span2 = S3Content.LastModified.Subtract(item.CreationTime);
                                        double totalMinutes1 = span2.TotalMinutes;
                                        if (totalMinutes > 2.0)
                                        {
                                            status = true;
                                        }
                                        else if (totalMinutes1 > 2)
                                        {
                                            status = false;
                                            isFileUpdated = true;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // For a different key, a local copy newer than that object
                                    // also sets status true. A download is chosen only when the
                                    // key equals the parent/folder/name form of the local path and
                                    // the object is more than 2 minutes newer than the file's
                                    // creation.
                                    TimeSpan span = item.LastWriteTime.Subtract(S3Content.LastModified);
                                    double totalMinutes = span.TotalMinutes;
                                    TimeSpan span2 = S3Content.LastModified.Subtract(item.CreationTime);
                                    double totalMinutes1 = span2.TotalMinutes;
                                    if (totalMinutes > 2.0)
                                    {
                                        status = true;
                                    }
                                    else if (item.Directory.Parent.Name + "/" + item.Directory.Name + "/" + item.Name == S3Content.Key)
                                    {
                                        if (totalMinutes1 > 2)
                                        {
                                            status = false;
                                            isFileUpdated = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            // Every branch that sets isFileUpdated also sets status false, so a
                            // file just downloaded is not uploaded again in the same pass.
                            if (isFileUpdated)
                            {
                                Byte[] FileByteArray = null;
                                FileByteArray = DownloadFromAWS(FileByteArray, ClientAsBucketName.ToLower(), MainPath + "/" + item.Name);
                                // Overwrites the local file. If the download returned null,
                                // ByteArrayToFile returns false and the file is left as it was.
                                ByteArrayToFile(SourcePath + item.Name, FileByteArray);
                            }
                            if (status)
                            {
                                // After a successful upload, the file is deleted locally unless
                                // MainPath is listed exactly in the keep list. With the list
                                // "docs,images", a file in "docs/pdf" is still deleted. When the
                                // list is empty it splits to [""], so the second branch also
                                // deletes the file whenever MainPath is not empty.
                                if (UploadFileToAWS(ClientAsBucketName, MainPath, item.Name))
                                {
                                    if (!string.IsNullOrEmpty(AWSS3_FolderFilesCopyToS3NotDelete))
                                    {
                                        if (!lstfolderNames.Contains(MainPath))
                                        {
                                            // Blocks the calling thread for 2 seconds for each
                                            // uploaded file before the lock check.
                                            System.Threading.Thread.Sleep(2000);
                                            if (!IsFileLocked(item))
                                            {
                                                item.Delete();
                                            }
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(MainPath))
                                    {
                                        if (!lstfolderNames.Contains(MainPath))
                                        {
                                            System.Threading.Thread.Sleep(2000);
                                            if (!IsFileLocked(item))
                                            {
                                                item.Delete();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (lstfolderNames.Contains(MainPath))
                    {
                        // When no file is old enough and the folder is in the keep list, every
                        // object whose key contains DestinationPath is downloaded into this folder
                        // under the last segment of its key. Keys from subfolders are included, so
                        // "docs/sub/b.pdf" is written as "docs\b.pdf" when the folder is "docs".
                        foreach (var S3Content in lstS3Content.Where(c => c.Key.Contains(DestinationPath)))
                        {
                            Byte[] FileByteArray = null;
                            FileByteArray = DownloadFromAWS(FileByteArray, ClientAsBucketName.ToLower(), S3Content.Key);
                            string FileFullName = SourcePath + S3Content.Key.Substring(S3Content.Key.LastIndexOf("/") + 1);
                            ByteArrayToFile(FileFullName, FileByteArray);

                        }
                    }
                    // Each subfolder is processed recursively as DestinationPath/name for both
                    // arguments. This happens after the files whatever LatestFiles held, and the
                    // first false result stops the walk and is returned.
                    foreach (string folder in System.IO.Directory.GetDirectories(SourcePath))
                    {
                        System.IO.DirectoryInfo folderList = new System.IO.DirectoryInfo(folder);
                        if (!CopyFolderContents(DestinationPath + "/" + folderList.Name, DestinationPath + "/" + folderList.Name, lstS3Content))
                        {
                            return false;
                        }
                    }
                }
                // A folder that does not exist locally also yields true.
                return true;
            }
            catch (Exception)
            {
                // Any exception inside the try, including one rethrown by DownloadFromAWS, is
                // reported only as false.
                return false;
            }
        }

        // This Method used to Copy Files from project to S3 Bucket
        private static bool CopyFolderFileContents(string SourcePath, string DestinationPath, IList<S3Object> lstS3Content)
        {
            // Takes everything before the last "/", so "docs/readme.txt" gives "docs". A name
            // without "/" makes Substring throw before the try, and the exception reaches
            // CopyContents.
            string DestinationPathDir = DestinationPath.Substring(0, DestinationPath.LastIndexOf("/"));
            var AWSS3_FolderFilesCopyToS3NotDelete = string.IsNullOrEmpty(Shared.Value("AWSS3_FolderFilesCopyToS3NotDelete")) ? "" : Shared.Value("AWSS3_FolderFilesCopyToS3NotDelete");
            List<string> lstfolderNames = AWSS3_FolderFilesCopyToS3NotDelete.Split(',').ToList();
            int AWSS3_FileExistingTimeToCopyToS3 = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("AWSS3_FileExistingTimeToCopyToS3")) ? "0" : Shared.Value("AWSS3_FileExistingTimeToCopyToS3"));
            if (AWSS3_FileExistingTimeToCopyToS3 == 0)
            {
                AWSS3_FileExistingTimeToCopyToS3 = -30;
            }
            else
            {
                AWSS3_FileExistingTimeToCopyToS3 = AWSS3_FileExistingTimeToCopyToS3 * -1;
            }
            var MainPath = SourcePath;
            // No trailing separator is added because this is a file path: "docs/readme.txt"
            // becomes "...wwwroot\docs\readme.txt".
            SourcePath = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + ("~/" + SourcePath).Replace("~", "").Replace("/", "\\");
            var ClientAsBucketName = string.IsNullOrEmpty(Shared.Value("AWSS3_ClientName")) ? "" : Shared.Value("AWSS3_ClientName");
            try
            {
                if (System.IO.File.Exists(SourcePath))
                {
                    System.IO.FileInfo FileInfo = new System.IO.FileInfo(SourcePath);
                    bool status = false;
                    bool isFileUpdated = false;
                    // Takes the first key that contains DestinationPath as a substring, so
                    // "docs/a.txt.bak" can be chosen for "docs/a.txt" if it is listed first. When
                    // no key matches, the file is uploaded.
                    Amazon.S3.Model.S3Object s3Obj = lstS3Content.Where(c => c.Key.Contains(DestinationPath)).FirstOrDefault();
                    if (s3Obj != null)
                    {
                        // With an exact key and equal size, the rule is three-way. A local copy
                        // more than 2 minutes newer is uploaded, an S3 copy more than 2 minutes
                        // newer is downloaded, and anything in between is left alone.
                        if (DestinationPath == s3Obj.Key)
                        {
                            if (FileInfo.Length == Convert.ToInt64(s3Obj.Size))
                            {
                                TimeSpan span = FileInfo.LastWriteTime.Subtract(s3Obj.LastModified);
                                double totalMinutes = span.TotalMinutes;
                                TimeSpan span2 = s3Obj.LastModified.Subtract(FileInfo.LastWriteTime);
                                double totalMinutes1 = span2.TotalMinutes;
                                if (totalMinutes > 2)
                                {
                                    status = true;
                                }
                                else if (totalMinutes1 > 2)
                                {
                                    status = false;
                                    isFileUpdated = true;
                                }
                                else
                                {
                                    status = false;
                                }
                            }
                            else
                            {
                                // When sizes differ, the same rule applies, but unlike the folder
                                // version, a difference within 2 minutes leaves status false, so
                                // nothing is done.
                                TimeSpan span = FileInfo.LastWriteTime.Subtract(s3Obj.LastModified);
                                double totalMinutes = span.TotalMinutes;
                                TimeSpan span2 = s3Obj.LastModified.Subtract(FileInfo.LastWriteTime);
                                double totalMinutes1 = span2.TotalMinutes;
                                if (totalMinutes > 2)
                                {
                                    status = true;
                                }
                                else if (DestinationPath == s3Obj.Key)
                                {
                                    if (totalMinutes1 > 2)
                                    {
                                        status = false;
                                        isFileUpdated = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Here the key is not DestinationPath, so only the upload case can
                            // apply. An S3 copy that is newer, or within 2 minutes, leads to no
                            // action.
                            TimeSpan span = FileInfo.LastWriteTime.Subtract(s3Obj.LastModified);
                            double totalMinutes = span.TotalMinutes;
                            TimeSpan span2 = s3Obj.LastModified.Subtract(FileInfo.LastWriteTime);
                            double totalMinutes1 = span2.TotalMinutes;
                            if (totalMinutes > 2.0)
                            {
                                status = true;
                            }
                            else if (DestinationPath == s3Obj.Key)
                            {
                                if (totalMinutes1 > 2)
                                {
                                    status = false;
                                    isFileUpdated = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        status = true;
                        isFileUpdated = false;
                    }
                    if (isFileUpdated)
                    {
                        Byte[] FileByteArray = null;
                        FileByteArray = DownloadFromAWS(FileByteArray, ClientAsBucketName.ToLower(), DestinationPath);
                        ByteArrayToFile(SourcePath, FileByteArray);
                    }
                    if (status)
                    {
                        // The key is rebuilt as DestinationPathDir + "/" + the local file name,
                        // which equals DestinationPath. The result is not checked, and single
                        // files are never deleted locally.
                        if (UploadFileToAWS(ClientAsBucketName, DestinationPathDir, FileInfo.Name))
                        {
                        }
                    }
                }
                else
                {
                    // For a file missing locally, the first matching object is written to the
                    // local path. With no match, s3Obj is null and reading Key throws, which the
                    // catch turns into false. ByteArrayToFile returns false if the target
                    // directory does not exist.
                    Amazon.S3.Model.S3Object s3Obj = lstS3Content.Where(c => c.Key.Contains(DestinationPath)).FirstOrDefault();
                    Byte[] FileByteArray = null;
                    FileByteArray = DownloadFromAWS(FileByteArray, ClientAsBucketName.ToLower(), s3Obj.Key);
                    string FileFullName = SourcePath;
                    ByteArrayToFile(FileFullName, FileByteArray);
                }
                // true means only that no exception occurred; an upload that returned false or a
                // skipped file gives true as well.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // This Method used to create file from byte array
        public static bool ByteArrayToFile(string fileName, byte[] byteArray)
        {
            try
            {
                // A null array is thrown and caught just below, so callers see false rather than
                // an exception.
                if (byteArray == null)
                {
                    throw new ArgumentNullException(nameof(byteArray));
                }
                // FileMode.Create truncates an existing file or creates a new one, but it does not
                // create missing directories.
                using (var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    fs.Write(byteArray, 0, byteArray.Length);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The error is only written to the console; the caller learns of it through the
                // false result.
                Console.WriteLine("Exception caught in process: {0}", ex);
                return false;
            }
        }

        //This Method used to Get file dosent have process
        public static bool IsFileLocked(System.IO.FileInfo file)
        {
            System.IO.FileStream stream = null;
            try
            {
                // Opening with FileShare.None succeeds only if no other handle is open. Any
                // failure, including a missing file or denied access, is reported as locked.
                stream = file.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
            }
            catch (Exception ex)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // Closes the test handle so that the check itself does not keep the file open
                // before the caller deletes it.
                if (stream != null)
                    stream.Close();
            }

            // file is not locked
            return false;
        }
        #endregion
    }
}
