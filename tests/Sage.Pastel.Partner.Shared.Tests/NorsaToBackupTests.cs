/*
 * Checks two helpers: NorsaTo.Encrypt, whose output a local Decrypt undoes with the same key, and
 * BackupRestore.Backup, which zips the files in a folder that match a pattern. Decrypt works in
 * three steps: it restores the characters Encrypt swapped out, derives the key and then the IV
 * from the pass key, and reads the plain text back as UTF-16.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Xunit;

namespace Sage.Pastel.Partner.Shared.Tests
{
    public class NorsaToBackupTests
    {
        /// <summary>Undoes NorsaTo.Encrypt: the text's HTML and base64 forms, then the cipher under the key.</summary>
        private static string Decrypt(string payString, string passKey)
        {
            // Decodes HTML entities, then maps _ back to /, | to + and ] to =. These are the
            // base64 characters the test below shows Encrypt leaves out.
            string base64 = HttpUtility.HtmlDecode(payString).Replace("_", "/").Replace("|", "+").Replace("]", "=");
            var pass = new PasswordDeriveBytes(passKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            using (Rijndael alg = Rijndael.Create())
            {
                // Key and IV come from one PasswordDeriveBytes stream, so the 32 key bytes must be
                // taken before the 16 IV bytes; the other order gives different values.
                alg.Key = pass.GetBytes(32);
                alg.IV = pass.GetBytes(16);
                byte[] cipher = Convert.FromBase64String(base64);
                // Encoding.Unicode is UTF-16, so the text only round-trips if Encrypt encoded it
                // the same way.
                return Encoding.Unicode.GetString(alg.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        [Fact]
        public void Encrypt_gives_text_that_the_same_key_decrypts()
        {
            var norsaTo = new NorsaTo();
            string clear = "Customer ACK001 / balance R1 520,50 + 15% VAT";
            string encrypted = norsaTo.Encrypt(clear, "company key");
            Assert.DoesNotContain("/", encrypted);
            Assert.DoesNotContain("+", encrypted);
            Assert.DoesNotContain("=", encrypted);
            Assert.Equal(clear, Decrypt(encrypted, "company key"));
            // Changing only the key changes the output.
            Assert.NotEqual(encrypted, norsaTo.Encrypt(clear, "another key"));
        }

        [Fact]
        public void Backup_zips_the_matching_files_and_fails_without_the_folder()
        {
            // A Guid in the folder name keeps runs apart, and the finally block deletes the folder
            // with everything in it.
            string folder = Path.Combine(Path.GetTempPath(), "Backup.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "DEBTOR.DAT"), "debtors");
            File.WriteAllText(Path.Combine(folder, "STOCK.DAT"), "stock");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not backed up");
            string output = Path.Combine(folder, "backup.zip");
            try
            {
                // Only the two .DAT files match the pattern; notes.txt and backup.zip itself fall
                // outside it.
                Assert.True(new BackupRestore().Backup(folder, "*.DAT", output));
                using (ZipArchive zip = ZipFile.OpenRead(output))
                {
                    // Entry names are sorted so the check does not depend on the order the zip
                    // holds them in.
                    Assert.Equal(new[] { "DEBTOR.DAT", "STOCK.DAT" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                    using (var reader = new StreamReader(zip.GetEntry("STOCK.DAT").Open())) Assert.Equal("stock", reader.ReadToEnd());
                }
                string missing = Path.Combine(folder, "missing.zip");
                // A folder that does not exist makes Backup return false and leaves no zip file
                // behind.
                Assert.False(new BackupRestore().Backup(Path.Combine(folder, "no such folder"), "*.DAT", missing));
                Assert.False(File.Exists(missing));
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
