using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BTCALL_VerX;
using Sage.PartnerAccounting.Data.Parameters;
using Sage.PartnerAccounting.Modules;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    public class SecurityRegistrationTests
    {
        // UserT field numbers: password 1, USRID 2, UDesc 3.
        private static Company MakeCompanyWithUsers()
        {
            Company c = GeneralLedgerTests.MakeLedger();
            c.Add<UserT>(1, "pw", 2, (short)1, 3, "Anna");
            c.Add<UserT>(1, "pw", 2, (short)2, 3, "Ben");
            return c;
        }

        [Fact]
        public void UsersLockUnlockAndBackupOfTheCompanyFolder()
        {
            using (Company c = MakeCompanyWithUsers())
            using (Security sec = new Security(c.Path))
            {
                Assert.Equal(new[] { "Anna", "Ben" }, sec.GetActiveUserList(true).Select(u => u.Description));
                Assert.All(sec.GetActiveUserList(true), u => Assert.Equal((int)LoginStatus.IsOpen, u.LoginStatus));
                Assert.Equal("Ben", sec.GetUserSummary(2).Description);
                Assert.Equal(0, sec.LoggedInUserCount());

                string outDir = Path.Combine(c.Path, "out");
                Directory.CreateDirectory(outDir);
                string zip = sec.Backup(outDir, true);
                string folder = new DirectoryInfo(c.Path).Name;
                Assert.StartsWith(folder + "(", Path.GetFileName(zip));
                Assert.EndsWith("_FY2026_V12.3.4).zip", zip);
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    Assert.Contains(archive.Entries, e => e.Name == new DebtorT().FileName);
                    Assert.DoesNotContain(archive.Entries, e => e.Name.EndsWith(".loc"));
                }
                // The backup took and gave back every user lock.
                Assert.Equal(0, sec.LoggedInUserCount());
                // Same name within the minute and no overwrite: refused.
                Assert.Contains("already exists", Assert.Throws<Exception>(() => sec.Backup(outDir, false)).Message);
            }
        }

        [Fact]
        public void BackupIsRefusedWhileUsersAreLoggedIn()
        {
            using (Company c = MakeCompanyWithUsers())
            using (Security sec = new Security(c.Path))
            {
                UserT session = c.Open<UserT>();
                session.LockAll();
                Assert.True(sec.LoggedInUserCount() > 0);
                Assert.All(sec.GetActiveUserList(true), u => Assert.Equal((int)LoginStatus.IsLocked, u.LoginStatus));
                Exception e = Assert.Throws<Exception>(() => sec.Backup(c.Path, true));
                Assert.Contains("Anna\nBen", e.Message);
                Assert.Empty(Directory.GetFiles(c.Path, "*.zip"));
                session.UnlockAll();
                Assert.Equal(0, sec.LoggedInUserCount());
            }
        }

        [Fact]
        public void BackupPasswordAndVbSettings()
        {
            using (Company c = new Company())
            using (Security sec = new Security(c.Path))
            {
                new Parameters(c.Path).Insert(new GenericParmsT { ParmCode = "BACKUPPWD", LinkType = "", LinkAccount = "", CharColumn = "s3cret" });
                string hash;
                using (SHA256 sha = SHA256.Create()) hash = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes("s3cret")).Select(b => b.ToString("x2")));
                Assert.Equal("s3cret", sec.GetBackupPassword(hash));
                Assert.Equal("", sec.GetBackupPassword("00"));

                string app = "PA-tests-" + Guid.NewGuid().ToString("N");
                sec.VBSaveSetting(app, "Office 365", "Auth", "1");
                Assert.Equal("1", sec.VBGetSetting(app, "Office 365", "Auth"));
                Assert.Equal("", sec.VBGetSetting(app, "Office 365", "Missing"));
            }
        }

        [Fact]
        public void RegistrationIsRefused()
        {
            Registration reg = new Registration(partnerCode: 35, productCode: 11);
            Assert.False(reg.AddOnModuleRegistered(11));
            Assert.False(reg.ModuleRegistered(1));
            Assert.True(reg.Expired());
            Assert.Equal(0, reg.NumberUsers());
        }
    }
}
