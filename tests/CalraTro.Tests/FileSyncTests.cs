/*
 * Tests file transfer between the data folder and the sync server. Downloads write contact images
 * and field boundary files under DataFolder/<farm id>/. Uploads send contact and report photos,
 * rename or remove the local files, refetch the file rows and clear the file event queue. A
 * separate downloader fetches vehicle icons from an icon host. The first two tests sign in through
 * the fixture's CloudSynchronizer on an opened store. The icon test needs only the server URL and
 * an HttpClient.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using CalraTroSyncServer;
using Mitevex.Core.DataModel;

namespace CalraTro.Tests
{
    public class FileSyncTests
    {
        [Fact]
        public async Task FileSyncDownloadsContactImagesAndFieldBoundaries()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var cloud = f.Cloud();
                // A successful file download returns None here, not a success flag.
                Assert.Equal(SyncResultCode.None, (await cloud.SynchronizeFilesAsync(f.SignIn(cloud))).ResultCode);

                // Files land under DataFolder/1: contact images in "contacts" and boundary files
                // in "geo_cache".
                Assert.Equal("contact-photo-5", File.ReadAllText(Path.Combine(f.DataFolder, "1", "contacts", "5.jpg")));
                Assert.Equal("field-thumbnail-10", File.ReadAllText(Path.Combine(f.DataFolder, "1", "geo_cache", "boundary.png")));
                Assert.Contains("Home quarter", File.ReadAllText(Path.Combine(f.DataFolder, "1", "geo_cache", "boundary.kml")));
                // The server's last sync record counts 3 downloaded files, matching the three
                // files checked above.
                Assert.Equal(3, (int)f.Server.State.SyncInfos.Last()["file_download_count"]);
            }
        }

        [Fact]
        public async Task FileUploadSendsContactAndReportPhotosAndFetchesTheFileRows()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var contacts = Directory.CreateDirectory(Path.Combine(f.DataFolder, "1", "contacts")).FullName;
                File.WriteAllText(Path.Combine(contacts, "new.png"), "new-face");
                var contact = Database.Instance.Query<FarmContact>("select * from FarmContact where fcn_id = 5").Single();
                // The "U" file event on the contact's row queues new.png for upload.
                Database.Instance.TriggerFileEvent("FarmContact", "U", "new.png", contact.sys_row_id);
                var photo = Path.Combine(Directory.CreateDirectory(Path.Combine(f.DataFolder, "1", "reports")).FullName, "weeds.jpg");
                File.WriteAllText(photo, "weed-photo");
                FarmFile.InsertForReport(1, 10, 600, photo, "50.5", "-100.25");
                // The description is set after the insert, so the refetched row must keep this
                // local value.
                Database.Instance.Execute("update FarmFile set fil_description = ?", "Weeds by the slough");

                // The server version is taken before upload so the row-version check below can
                // show the contact row was rewritten.
                var before = f.Server.State.Version;
                var cloud = f.Cloud();
                Assert.True((await cloud.SynchronizeFilesUploadAsync(f.SignIn(cloud))).IsSuccess);

                Assert.Equal("new-face", Encoding.UTF8.GetString(f.Server.State.GetFile("ContactImage/1/5")));
                // After upload the local file is renamed to the contact id with the original
                // extension, new.png to 5.png. The picture column is updated both locally and on
                // the server.
                Assert.Equal("new-face", File.ReadAllText(Path.Combine(contacts, "5.png")));
                Assert.Equal("5.png", Database.Instance.Query<FarmContact>("select * from FarmContact where fcn_id = 5").Single().fcn_picture);
                var serverContact = f.ServerRows("FarmContact").Single(x => (int)x["fcn_id"] == 5);
                Assert.Equal("5.png", (string)serverContact["fcn_picture"]);
                Assert.True(ServerState.FromRowVersion((string)serverContact["sys_row_version"]) > before);
                // The report photo is stored under a key built from farm 1, field 10 and reference
                // 600. The local copy is then deleted.
                Assert.Equal("weed-photo", Encoding.UTF8.GetString(f.Server.State.GetFile("File/1/0/10/image/600/weeds.jpg")));
                Assert.False(File.Exists(photo));
                var fileRow = Database.Instance.Query<FarmFile>("select * from FarmFile").Single();
                // The FarmFile row is fetched back with server id 1 and keeps its reference and
                // description.
                Assert.Equal(1, fileRow.fil_id);
                Assert.Equal(600, fileRow.fil_ref_id);
                Assert.Equal("Weeds by the slough", fileRow.fil_description);
                // The file event queue is empty once every upload has been handled.
                Assert.Empty(Database.Instance.Query<Models.SysFileEvent>("select * from SysFileEvent"));
            }
        }

        [Fact]
        public async Task VehicleIconIsDownloadedFromTheIconHost()
        {
            using (var f = new SyncServerFixture())
            using (var client = new HttpClient())
            {
                // The icon host URL is the server's base URL plus "dist/assets".
                var downloader = new VehicleIconDownloader(client) { IconServerUrl = f.Url + "dist/assets" };
                var icons = Directory.CreateDirectory(Path.Combine(f.DataFolder, "icons")).FullName;

                // The tractor icon path downloads to the target file. The combine path returns
                // false rather than throwing.
                Assert.True(await downloader.DownloadFiles(1, "/Images/Icons/tractor.png", icons + "/tractor.png"));
                Assert.Equal("tractor-icon", File.ReadAllText(Path.Combine(icons, "tractor.png")));
                Assert.False(await downloader.DownloadFiles(2, "/images/icons/combine.png", icons + "/combine.png"));
            }
        }
    }
}
