/*
 * Checks sign-in and token handling of the sync layer against a SyncServerFixture. The seeded
 * grower/wheat pair succeeds and the password rye is refused. Tokens are issued and validated
 * through CloudSynchronizer. A failed Initialize on CalraTrohronizer must leave no open store, and
 * a later Synchronize must report failure. Connected-farm tokens are exchanged and saved for each
 * farm, and a saved "error" marker counts as no valid token.
 */
using System.Threading.Tasks;
using Mitevex.Core.DataModel;

namespace CalraTro.Tests
{
    public class AccountTests
    {
        [Fact]
        public async Task SignInGivesATokenTheServerAcceptsAndRefusesWrongPasswords()
        {
            using (var f = new SyncServerFixture())
            {
                // No database is passed, because these calls only issue and validate tokens.
                var cloud = new CloudSynchronizer(null, f.DataFolder, f.Url);
                var signIn = await cloud.GetAccessTokenAsync("grower", "wheat");
                Assert.True(signIn.IsSuccess);
                Assert.Equal("North Grower", signIn.Value.AccountName);
                Assert.Equal(1, (await cloud.ValidateAccessTokenAsync(signIn.Value.AccessToken)).Value.AccountId);

                // A wrong password gives Error with a null value, whereas a forged token given to
                // ValidateAccessTokenAsync gives Unauthorized. Callers must tell the two codes
                // apart.
                var refused = await cloud.GetAccessTokenAsync("grower", "rye");
                Assert.Equal(SyncResultCode.Error, refused.ResultCode);
                Assert.Null(refused.Value);
                Assert.Equal(SyncResultCode.Unauthorized, (await cloud.ValidateAccessTokenAsync("forged")).ResultCode);
            }
        }

        [Fact]
        public void FailedSignInLeavesNoStoreOpen()
        {
            using (var f = new SyncServerFixture())
            using (var sync = new CalraTrohronizer() { SyncServerUrl = f.Url })
            {
                // 0 is the last org row version, as in SyncServerFixture.Open. With a wrong
                // password, Initialize returns false instead of throwing.
                Assert.False(sync.Initialize(f.DataFolder, "grower", "rye", 77, 0));
                Assert.Contains("Invalid user name or password", sync.LastError);
                // Database.Instance stays null, so the failed sign-in opened no store.
                Assert.Null(Database.Instance);
            }
        }

        [Fact]
        public void SyncAfterAFailedSignInReportsFailure()
        {
            using (var f = new SyncServerFixture())
            using (var sync = new CalraTrohronizer() { SyncServerUrl = f.Url })
            {
                Assert.False(sync.Initialize(f.DataFolder, "grower", "rye", 77, 0));
                // Synchronize after a failed Initialize returns false rather than throwing.
                Assert.False(sync.Synchronize());
            }
        }

        [Fact]
        public async Task ConnectedFarmTokenIsExchangedKeptAndMarkedForFarmsWithoutOne()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var cloud = f.Cloud();
                var token = f.SignIn(cloud);
                var cf = new CFDataSynchronizer(Database.Instance, f.DataFolder, f.Url, f.Url);

                // The first refresh for farm 1 exchanges and saves a token. The second returns
                // None because the saved token is still valid.
                Assert.True((await cloud.RefreshADSToken(token, 1)).IsSuccess);
                Assert.True(cf.IsValidToken(cf.GetSavedToken(1)));
                Assert.Equal(SyncResultCode.None, (await cloud.RefreshADSToken(token, 1)).ResultCode);

                // Farm 2 yields NoActiveFarms and stores the literal "error" as its token, which
                // IsValidToken rejects.
                Assert.Equal(SyncResultCode.NoActiveFarms, (await cloud.RefreshADSToken(token, 2)).ResultCode);
                Assert.Equal("error", cf.GetSavedToken(2));
                Assert.False(cf.IsValidToken("error"));
            }
        }
    }
}
