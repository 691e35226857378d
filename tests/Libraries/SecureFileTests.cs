/*
 * Checks the encryption helpers and the password-protected project container. Encrypted text must
 * differ from the input and decrypt back with the same key, on both the plain and the FIPS paths.
 * The container test builds a file in the order the wizard uses: admin password first, because
 * every later change is made under it, then viewer password, plan data and visible columns. It
 * then reopens the file from disk and checks that only the viewer password yields the data.
 */
using System.Collections.Generic;
using System.IO;
using ObraRo;
using Xunit;

namespace Tests.Libraries
{
    public class SecureFileTests
    {
        [Fact]
        public void EncryptedTextComesBack()
        {
            string encrypted = EncryptionServices.EncryptToString("Milestone 3 late", "key");
            Assert.NotEqual("Milestone 3 late", encrypted);
            Assert.Equal("Milestone 3 late", EncryptionServices.DecryptToString(encrypted, "key"));
            Assert.Equal("Milestone 3 late", EncryptionServices.DecryptToStringFIPS(EncryptionServices.EncryptToStringFIPS("Milestone 3 late", "key"), "key"));
        }

        [Fact]
        public void SecureProjectFileKeepsDataBehindTheViewerPassword()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string plan = Path.Combine(dir, "plan.xml");
                File.WriteAllText(plan, "<Project/>");
                // The secure name is the plan path with the extension appended, which is what
                // GetFilename maps back to the plan path below.
                string secure = plan + SecureFile.SecureFileExtension;

                // As the secure file wizard builds one: passwords, the plan and the visible columns.
                SecureProjectFile file = new SecureProjectFile();
                // Null is given as the current password because the new container has no admin
                // password yet.
                Assert.True(file.UpdateAdminPassword(null, "admin"));
                Assert.True(file.UpdateParticipantPassword("admin", "viewer"));
                Assert.True(file.ReadFileData("admin", plan));
                Assert.True(file.SetVisibleTaskColumns("admin", new List<string> { "Name", "Finish" }));
                Assert.True(SecureFile.SaveSecureFile("admin", secure, file));

                // As DataManagerMPXJ opens it: from disk, name checks, password, data.
                Assert.True(SecureFile.IsSecureFile(secure));
                Assert.Equal(plan, SecureFile.GetFilename(secure));
                // The flag passed with the path is true, as the viewer uses when opening from
                // disk; the result is cast because GetSecureFile returns the base type.
                SecureProjectFile opened = (SecureProjectFile)SecureFile.GetSecureFile(secure, true);
                Assert.False(opened.ValidateParticipantPassword("guess"));
                // A wrong password yields null data rather than an exception, so callers must
                // check for null.
                Assert.Null(opened.GetFileData("guess"));
                Assert.Equal("<Project/>", System.Text.Encoding.UTF8.GetString(opened.GetFileData("viewer")));
                Assert.Equal(new[] { "Name", "Finish" }, opened.GetVisibleTaskColumns());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
