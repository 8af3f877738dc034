using System.Reflection;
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
            File.WriteAllLines(Path.Combine(data, "origin.txt"), new[] { Path.Combine(root, "none"), "  " + program + "  " });
            // 3: portable.txt skips it even though origin.txt names a platform
            string skipped = Path.Combine(root, "programs", "Broker C");
            Directory.CreateDirectory(skipped);
            File.WriteAllText(Path.Combine(skipped, "terminal.exe"), "");
            string portable = Path.Combine(appData, "MetaQuotes", "Terminal", "4567EF01");
            Directory.CreateDirectory(Path.Combine(portable, "MQL5", "Experts"));
            File.WriteAllText(Path.Combine(portable, "origin.txt"), skipped);
            File.WriteAllText(Path.Combine(portable, "portable.txt"), "");
            Directory.CreateDirectory(Path.Combine(root, "local"));

            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            var oldContext = SynchronizationContext.Current;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(context);
            var win = new InstallerWindow();
            try
            {
                var search = new SearchPage(win);
                win.SetPage(search);
                win.Show();
                // Only StopSearching, run when the search completes, sets this text.
                var topLbl = Get<Label>(search, "topLbl");
                var worker = Get<System.ComponentModel.BackgroundWorker>(search, "searchWorker");
                PumpUntil(() => topLbl.Text.StartsWith("Install/Update") && !worker.IsBusy);

                var list = Get<CheckedListBox>(search, "checkedListBox");
                var found = list.Items.Cast<string>().ToList();
                Assert.Equal(new[] { direct, program }.OrderBy(x => x), found.OrderBy(x => x));

                list.SetItemChecked(found.IndexOf(program), false);
                Get<Button>(search, "nextBtn").PerformClick();
                var install = Assert.IsType<InstallPage>(win.Controls[0]);
                PumpUntil(() => Get<TextBox>(install, "resultTxt").Text.Length > 0);

                string added = Path.Combine(direct, "MQL5", "Experts", InstallPage.AddOnFileName);
                Assert.True(File.ReadAllBytes(added).Length > 0);
                Assert.False(File.Exists(Path.Combine(data, "MQL5", "Experts", InstallPage.AddOnFileName)));
                Assert.False(File.Exists(Path.Combine(portable, "MQL5", "Experts", InstallPage.AddOnFileName)));
                Assert.Contains("OK - installed to " + added, Get<TextBox>(install, "resultTxt").Text);
            }
            finally
            {
                win.Dispose();
                SynchronizationContext.SetSynchronizationContext(oldContext);
                WindowsFormsSynchronizationContext.AutoInstall = true;
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
                Directory.Delete(root, true);
            }
        }

        private static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Mono's WindowsFormsSynchronizationContext posts to the thread that first made one, which
        // need not be this test's thread, so the search worker's reports are run from here
        // (AutoInstall off keeps the controls from putting that context back).
        private static readonly PumpedContext context = new PumpedContext();

        private sealed class PumpedContext : SynchronizationContext
        {
            public readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new();
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));
        }

        private static void PumpUntil(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            do
            {
                Application.DoEvents();
                while (context.posted.TryDequeue(out var action))
                    action();
                Thread.Sleep(10);
            }
            while (!done() && DateTime.Now < until);
        }
    }
}
