/*
 * Fourteen members named for blob storage containers, keys, flags and job timing, valued 0 to 13
 * in declaration order.
 */
namespace TalviNex
{
    public enum AzureBloBConfig
    {
        Azure_StaticData_Container, Azure_Container, Azure_SecretKey, Azure_FileExistingTimeToCopyToBloB, Azure_FilesCopyToBloB, Azure_FolderFilesCopyToBloB, Azure_IsActive, Azure_StoreageAccount, Azure_TimeToExecuteJob, Azure_FolderFilesCopyToAzureNotDelete,
        Azure_blob_IsActive,
        EnableAzureBlob,
        IsBlobStorage,
        TimeToExecuteJob
    }
}
