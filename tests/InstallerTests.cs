/*
 * Checks the installer's platform search and install against a fresh folder tree under the temp
 * folder. The XDG variables are pointed into that tree, so the search reads it as the user's
 * folders. Three platforms are laid out: one with MQL5 beside its terminal64.exe, one found
 * through a data folder's origin.txt, and one that portable.txt must exclude. The search page runs
 * on a BackgroundWorker, so the test pumps messages until the search ends. It then unticks one
 * result, moves on to the install page and checks that only the ticked platform received the
 * add-on.
 */
using ForexSimulatorMT5.installer;

namespace ForexSimulatorMT5.Tests
{
    /// <summary>
    /// The installer's search and install path, run through its own pages on a folder tree made
    /// here and standing as the user's application data folder (XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class InstallerTests
    {
        [Fact]
        public void FindsPlatformsAndInstallsIntoTheTickedOnes()
        {
            // A GUID-named root keeps runs apart and lets the finally block remove everything with
            // one recursive delete.
            string root = Path.Combine(Path.GetTempPath(), "InstallerTest_" + Guid.NewGuid().ToString("N"));
            string appData = Path.Combine(root, "config");
            // 1: MQL5 with Experts beside terminal64.exe
            string direct = Path.Combine(appData, "Broker A");
            Directory.CreateDirectory(Path.Combine(direct, "MQL5", "Experts"));
            File.WriteAllText(Path.Combine(direct, "terminal64.exe"), "");
            // 2: a data folder whose origin.txt names the platform (the first line names none)
            string program = Path.Combine(root, "programs", "Broker B");
            Directory.CreateDirectory(program);
            File.WriteAllText(Path.Combine(program, "terminal64.exe"), "");
            string data = Path.Combine(appData, "MetaQuotes", "Terminal", "0123ABCD");
            Directory.CreateDirectory(Path.Combine(data, "MQL5", "Experts"));
            // The first line names a folder that is never created, and the second pads the real
            // path with spaces. The search must therefore pass over a line naming no platform and
            // trim the next before it reports program.
            File.WriteAllLines(Path.Combine(data, "origin.txt"), new[] { Path.Combine(root, "none"), "  " + program + "  " });
            // 3: portable.txt skips it even though origin.txt names a platform
            string skipped = Path.Combine(root, "programs", "Broker C");
            Directory.CreateDirectory(skipped);
            // This platform's executable is terminal.exe rather than terminal64.exe, and only
            // portable.txt decides that it is left out.
            File.WriteAllText(Path.Combine(skipped, "terminal.exe"), "");
            string portable = Path.Combine(appData, "MetaQuotes", "Terminal", "4567EF01");
            Directory.CreateDirectory(Path.Combine(portable, "MQL5", "Experts"));
            File.WriteAllText(Path.Combine(portable, "origin.txt"), skipped);
            File.WriteAllText(Path.Combine(portable, "portable.txt"), "");
            Directory.CreateDirectory(Path.Combine(root, "local"));

            // The previous values are kept so the finally block can put them back; restoring a
            // null value removes the variable again.
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
            TestData.PostToThisThread();
            var win = new InstallerWindow();
            try
            {
                var search = new SearchPage(win);
                win.SetPage(search);
                win.Show();
                // Only StopSearching, run when the search completes, sets this text.
                var topLbl = TestData.Field<Label>(search, "topLbl");
                var worker = TestData.Field<System.ComponentModel.BackgroundWorker>(search, "searchWorker");
                // Both conditions must hold before the list is read: the label shows the search
                // has ended and the worker no longer runs.
                TestData.PumpUntil(() => topLbl.Text.StartsWith("Install/Update") && !worker.IsBusy, 30);

                var list = TestData.Field<CheckedListBox>(search, "checkedListBox");
                var found = list.Items.Cast<string>().ToList();
                // Sorting both sides ignores the order in which the folders were found, and the
                // portable-marked folder must be absent.
                Assert.Equal(new[] { direct, program }.OrderBy(x => x), found.OrderBy(x => x));

                // Unticking program leaves direct as the only install target, which the file
                // checks below rely on.
                list.SetItemChecked(found.IndexOf(program), false);
                TestData.Field<Button>(search, "nextBtn").PerformClick();
                var install = Assert.IsType<InstallPage>(win.Controls[0]);
                // The install page counts as finished once its result box holds any text.
                TestData.PumpUntil(() => TestData.Field<TextBox>(install, "resultTxt").Text.Length > 0, 30);

                string added = Path.Combine(direct, "MQL5", "Experts", InstallPage.AddOnFileName);
                Assert.True(File.ReadAllBytes(added).Length > 0);
                // Neither the unticked platform's data folder nor the portable one may receive the
                // add-on file.
                Assert.False(File.Exists(Path.Combine(data, "MQL5", "Experts", InstallPage.AddOnFileName)));
                Assert.False(File.Exists(Path.Combine(portable, "MQL5", "Experts", InstallPage.AddOnFileName)));
                Assert.Contains("OK - installed to " + added, TestData.Field<TextBox>(install, "resultTxt").Text);
            }
            finally
            {
                win.Dispose();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
                // Restoring and deleting in finally keeps a failed assertion from leaving these
                // variables and folders for later tests in the same process.
                Directory.Delete(root, true);
            }
        }
    }
}
