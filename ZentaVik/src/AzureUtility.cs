using Azure.Storage;
using Azure.Storage.Blobs;
using TalviNex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ZentaVik
{
    /// <summary>
    /// Keeps chosen folders and files under the site's wwwroot in an Azure blob container, and reads
    /// them back. Account, key and container come from the AzureBloBConfig settings on every call.
    /// </summary>
    public class AzureUtility
    {
        private static string Setting(AzureBloBConfig Key, string Default = "")
        {
            string val = CommonFunctions.Value(Key.ToString());
            return string.IsNullOrEmpty(val) ? Default : val;
        }

        /// <summary>The named container, or the configured Azure_Container when none is named.</summary>
        private static BlobContainerClient GetContainer(string ContainerName)
        {
            string account = Setting(AzureBloBConfig.Azure_StoreageAccount);
            var credential = new StorageSharedKeyCredential(account, Setting(AzureBloBConfig.Azure_SecretKey));
            var service = new BlobServiceClient(new Uri("https://" + account + ".blob.core.windows.net"), credential);
            return service.GetBlobContainerClient(string.IsNullOrEmpty(ContainerName) ? Setting(AzureBloBConfig.Azure_Container) : ContainerName.ToLower());
        }

        /// <summary>
        /// The blob's content as string or byte[]; Value unchanged when the blob does not exist.
        /// </summary>
        public static T DownloadFileFromBlobStorage<T>(T Value, string ContainerName, string BlobName)
        {
            try
            {
                BlobClient blob = GetContainer(ContainerName).GetBlobClient(BlobName);
                if (blob.Exists().Value)
                {
                    BinaryData content = blob.DownloadContent().Value.Content;
                    if (typeof(T) == typeof(byte[]))
                    {
                        Value = (T)(object)content.ToArray();
                    }
                    if (typeof(T) == typeof(string))
                    {
                        Value = (T)(object)content.ToString();
                    }
                }
                return Value;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.LogicalLayer, MethodBase.GetCurrentMethod(), ex));
            }
        }

        /// <summary>
        /// The job: uploads the files of the Azure_FolderFilesCopyToBloB folders (with subfolders) and
        /// the Azure_FilesCopyToBloB files that are older than Azure_FileExistingTimeToCopyToBloB
        /// minutes, then deletes the local copy unless its folder is in
        /// Azure_FolderFilesCopyToAzureNotDelete.
        /// </summary>
        public static void CopyContents()
        {
            string root = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot";
            List<string> notDelete = Setting(AzureBloBConfig.Azure_FolderFilesCopyToAzureNotDelete).Split(',').ToList();
            int minutes = Convert.ToInt32(Setting(AzureBloBConfig.Azure_FileExistingTimeToCopyToBloB, "20"));
            DateTime olderThan = DateTime.Now.AddMinutes(-(minutes == 0 ? 30 : minutes));
            BlobContainerClient container = GetContainer(null);
            container.CreateIfNotExists();

            foreach (string folder in Setting(AzureBloBConfig.Azure_FolderFilesCopyToBloB).Split(',').Where(c => c != ""))
            {
                string path = Path.Combine(root, folder.Replace("\\", "/").Trim('/'));
                if (!Directory.Exists(path))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    if (File.GetCreationTime(file) <= olderThan)
                    {
                        Upload(container, root, file, !notDelete.Contains(folder));
                    }
                }
            }
            foreach (string name in Setting(AzureBloBConfig.Azure_FilesCopyToBloB).Split(',').Where(c => c != ""))
            {
                string file = Path.Combine(root, name.Replace("\\", "/").Trim('/'));
                if (File.Exists(file))
                {
                    Upload(container, root, file, false);
                }
            }
        }

        /// <summary>The blob name is the path under wwwroot with '/' separators.</summary>
        private static void Upload(BlobContainerClient Container, string Root, string File, bool DeleteLocal)
        {
            try
            {
                string blobName = Path.GetRelativePath(Root, File).Replace("\\", "/");
                using (FileStream stream = System.IO.File.OpenRead(File))
                {
                    Container.GetBlobClient(blobName).Upload(stream, overwrite: true);
                }
                if (DeleteLocal)
                {
                    System.IO.File.Delete(File);
                }
            }
            catch (Exception ex)
            {
                Log.Error("AzureUtility.CopyContents: " + File, ex);
            }
        }
    }
}
