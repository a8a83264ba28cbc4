/*
 * Tests the security module on a ledger company with two users. It lists users with their login
 * state and counts logged-in users from their record locks. It zips the company folder into a
 * backup and checks that a backup is refused while users hold locks. A last test lists GDPR
 * permission records stamped after a given time. Each test reads the files that the Company helper
 * wrote, through a Security instance opened on the company path.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using BTCALL_VerX;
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
            // The users are added as numbers 1 and 2, in the order the lists below expect.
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
                // With nobody locked in, every user reads as open.
                Assert.All(sec.GetActiveUserList(true), u => Assert.Equal((int)LoginStatus.IsOpen, u.LoginStatus));
                Assert.Equal("Ben", sec.GetUserSummary(2).Description);
                // A user counts as logged in while its record is locked, and no user is locked
                // yet.
                Assert.Equal(0, sec.LoggedInUserCount());

                string outDir = Path.Combine(c.Path, "out");
                Directory.CreateDirectory(outDir);
                // The output folder lies inside the company folder being zipped. The archive name
                // starts with the folder name and then holds a bracketed part that ends with the
                // financial year and the version.
                string zip = sec.Backup(outDir, true);
                string folder = new DirectoryInfo(c.Path).Name;
                Assert.StartsWith(folder + "(", Path.GetFileName(zip));
                Assert.EndsWith("_FY2026_V12.3.4).zip", zip);
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    // The debtor file goes into the archive and the .loc lock files stay out.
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
                // While users are locked the backup throws, with each locked user named on a line
                // of its own, and no zip is written.
                Exception e = Assert.Throws<Exception>(() => sec.Backup(c.Path, true));
                Assert.Contains("Anna\nBen", e.Message);
                Assert.Empty(Directory.GetFiles(c.Path, "*.zip"));
                // Releasing the locks brings the count back to 0.
                session.UnlockAll();
                Assert.Equal(0, sec.LoggedInUserCount());
            }
        }

        [Fact]
        public void GdprPermissionsSinceAnAfternoonTimeAreListed()
        {
            using (Company c = new Company())
            using (Security sec = new Security(c.Path))
            {
                DateTime day = new DateTime(2026, 3, 2);
                // Two customer permissions on the same day, stamped at 9:00 and 15:00.
                c.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "C001", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, day.AddHours(9));
                c.Add<GdprT>(GdprT_Fields.gdprDC, "D", GdprT_Fields.gdprCode, "C002", GdprT_Fields.gdprPermissionCode, "PPO365", GdprT_Fields.gdprValue, true, GdprT_Fields.gdprTimeStamp, day.AddHours(15));
                // Only stamps after the given time count: 14:00 keeps C002 alone and 8:00 keeps
                // both; codes are compared trimmed.
                Assert.Equal(new[] { "C002" }, sec.GetGDPRPermissions(day.AddHours(14)).Select(p => p.Code.Trim()));
                Assert.Equal(new[] { "C001", "C002" }, sec.GetGDPRPermissions(day.AddHours(8)).Select(p => p.Code.Trim()));
            }
        }
    }
}
