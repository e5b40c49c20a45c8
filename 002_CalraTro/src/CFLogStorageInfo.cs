/*
 * Holds where a stored file lives (endpoint, region, bucket, storage key) and the temporary access
 * key, secret, session token and expiration, all as strings.
 */
namespace CalraTro
{
    public class CFLogStorageInfo
    {
        public string FileID { get; set;}
        public string StorageKey { get; set; }
        public string EndpointName { get; set; }
        public string Region { get; set; }
        public string BucketName { get; set; }
        public string Expiration { get; set; }
        public string SecretAccessKey { get; set; }
        public string SessionToken { get; set; }
        public string AccessKey { get; set; }
    }
}
