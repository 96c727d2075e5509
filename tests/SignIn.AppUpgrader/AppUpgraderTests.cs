// The upgrader's job as the main program starts it ("SignIn.AppUpgrader.exe -v x.y.z" in a program folder holding
// update_file.zip): it checks the package size against the cloud stand-in's version file, then applies the package.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using SignIn.CloudStandIn;
using Xunit;

namespace SignIn.Tests.AppUpgrader
{
    public class AppUpgraderTests : IDisposable
    {
        readonly string _root = Path.Combine(Path.GetTempPath(), "upgrader-" + Guid.NewGuid().ToString("N"));
        readonly string _app;
        readonly StandInServer _server;

        public AppUpgraderTests()
        {
            _app = Path.Combine(_root, "app");
            Directory.CreateDirectory(_app);
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // Copied from the test output so the upgrader runs from the program folder.
            foreach (var f in new[] { "SignIn.AppUpgrader.exe", "SkinForm.dll", "SignIn.Common.dll", "ICSharpCode.SharpZipLib.dll", "Newtonsoft.Json.dll" })
                File.Copy(Path.Combine(bin, f), Path.Combine(_app, f));
            File.Copy(Path.Combine(bin, "SignIn.AppUpgrader.exe"), Path.Combine(_app, "31会议助手.exe"));
            // Version A's readme is the file version B replaces.
            File.WriteAllText(Path.Combine(_app, "readme.txt"), "version A");
            _server = SampleStandIn.Start(Path.Combine(_root, "cloud"));
            // The trailing slash of BaseUri is trimmed before it is written as the setting.
            File.WriteAllText(Path.Combine(_app, "31会议助手.exe.config"), "<configuration><appSettings><add key=\"ApiServerBaseUri\" value=\"" +
                _server.BaseUri.TrimEnd('/') + "\" /></appSettings></configuration>");
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_root, true);
        }

        /// <summary>Serves version B's zip from the stand-in; returns its bytes.</summary>
        byte[] PublishVersionB(params string[] moreFiles)
        {
            var ms = new MemoryStream();
            // IsStreamOwner = false lets disposing the zip writer finish the archive while leaving
            // ms open for ToArray.
            using (var zip = new ZipOutputStream(ms) { IsStreamOwner = false })
            {
                foreach (var e in new[] { Tuple.Create("readme.txt", "version B"), Tuple.Create("sub/data.txt", "new file") }.Concat(moreFiles.Select(f => Tuple.Create(f, "new file"))))
                {
                    zip.PutNextEntry(new ZipEntry(e.Item1));
                    var b = Encoding.UTF8.GetBytes(e.Item2);
                    zip.Write(b, 0, b.Length);
                }
            }
            var path = Path.Combine(_server.Store.FilesDir, "upgrades", "b.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, ms.ToArray());
            // Registers b.zip as version 1.1.0, newer than the 1.0.0 passed on the command line.
            _server.Store.Obj("upgrades")["PcSignInV5Upgrade"] = new JObject { { "version", "1.1.0" }, { "file", "upgrades/b.zip" }, { "must", "0" } };
            // Returns exactly the served bytes, so a test can write the package at the served size
            // or change it.
            return ms.ToArray();
        }

        /// <summary>Runs the upgrader until the package is gone and no restore point is left; the final message box is not waited for.</summary>
        void RunUpgrader()
        {
            // Runs under mono in the app folder, as "-v 1.0.0".
            var p = Process.Start(new ProcessStartInfo("mono", "SignIn.AppUpgrader.exe -v 1.0.0") { WorkingDirectory = _app, UseShellExecute = false });
            try
            {
                var end = DateTime.Now.AddSeconds(30);
                // Polls every 200 ms while the package or any backup* folder remains, for up to 30
                // s; the assertions run either way.
                while (DateTime.Now < end && (File.Exists(Path.Combine(_app, "update_file.zip")) || Directory.GetDirectories(_app, "backup*").Any()))
                    Thread.Sleep(200);
                Thread.Sleep(300);
            }
            finally
            {
                // A process still running, for example held open by its final message box, is
                // killed.
                if (!p.HasExited) p.Kill();
            }
        }

        [Fact]
        public void PackageOfTheServedSizeIsApplied()
        {
            File.WriteAllBytes(Path.Combine(_app, "update_file.zip"), PublishVersionB());
            RunUpgrader();
            Assert.False(File.Exists(Path.Combine(_app, "update_file.zip")));
            Assert.Equal("version B", File.ReadAllText(Path.Combine(_app, "readme.txt")));
            Assert.Equal("new file", File.ReadAllText(Path.Combine(_app, "sub", "data.txt")));
            // No backup folder may remain after a successful apply.
            Assert.Empty(Directory.GetDirectories(_app, "backup*"));
        }

        [Fact]
        public void PackageOfAnotherSizeIsDeletedAndNothingReplaced()
        {
            var zip = PublishVersionB();
            // One extra zero byte makes the package one byte larger than the served size.
            File.WriteAllBytes(Path.Combine(_app, "update_file.zip"), zip.Concat(new byte[] { 0 }).ToArray());
            RunUpgrader();
            Assert.False(File.Exists(Path.Combine(_app, "update_file.zip")));
            Assert.Equal("version A", File.ReadAllText(Path.Combine(_app, "readme.txt")));
            Assert.False(Directory.Exists(Path.Combine(_app, "sub")));
        }

        [Fact]
        public void FileThatCannotBeWrittenRestoresTheFilesAlreadyReplaced()
        {
            // The package's last file cannot be written (a folder stands under its name), after readme.txt was replaced.
            Directory.CreateDirectory(Path.Combine(_app, "locked.txt"));
            // locked.txt comes after readme.txt and sub/data.txt in the zip, so it fails only
            // after those were written.
            File.WriteAllBytes(Path.Combine(_app, "update_file.zip"), PublishVersionB("locked.txt"));
            RunUpgrader();
            Assert.Equal("version A", File.ReadAllText(Path.Combine(_app, "readme.txt")));
            // The restore has to remove the new file as well as bring back the old readme.
            Assert.False(File.Exists(Path.Combine(_app, "sub", "data.txt")));
        }
    }
}
