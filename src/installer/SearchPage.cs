/*
 * An installer page that finds MetaTrader 5 platforms by looking for folders named MQL5 that hold
 * an Experts subfolder, and lists them for the user to tick. The search runs on a
 * BackgroundWorker: DoWork walks directory trees on a worker thread and passes each hit through
 * ReportProgress. ProgressChanged adds each new platform to foundFolders, and RunWorkerCompleted
 * resets the page through StopSearching. foundFolders is the shared state: the checked list box is
 * rebuilt from it index for index, and checkbox changes are written back into it. Install copies
 * the ticked entries into Program.selectedFolders and then opens the install page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace ForexSimulatorMT5.installer
{
    public partial class SearchPage : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owning installer window, used to switch pages, show warnings and close.
        /// </summary>
        private InstallerWindow mainWin;

        /// <summary>
        /// Platforms in the order they were found; item i of checkedListBox always shows
        /// foundFolders[i], and ItemCheck depends on that index match.
        /// </summary>
        List<Mql5Folder> foundFolders = new List<Mql5Folder>();

        public SearchPage(InstallerWindow mainWin)
        {
            this.mainWin = mainWin;
            this.InitializeComponent();
        }

        /// <summary>
        /// The list is cleared, and then the default locations are searched because no path is
        /// passed.
        /// </summary>
        private void SearchPage_Load(object sender, EventArgs e)
        {
            foundFolders.Clear();
            StartSearching();
        }

        private void backBtn_Click(object sender, EventArgs e)
        {
            this.StopSearching();
            this.mainWin.SetPage(new LicensePage(this.mainWin));
        }

        /// <summary>
        /// A null path means the three AppData roots in DoWork; a chosen folder searches only that
        /// tree. Install and Add folder are disabled for the duration, so the button cannot call
        /// RunWorkerAsync while the worker is busy, which would throw.
        /// </summary>
        private void StartSearching(string path = null)
        {
            this.progressBar.Visible = true;
            this.topLbl.Text = "Searching for Metatrader 5 (MT5) platforms...";
            this.nextBtn.Enabled = false;
            this.addFolderBtn.Enabled = false;
            this.UpdateList();
            this.searchWorker.RunWorkerAsync(path);
        }

        /// <summary>
        /// CancelAsync only raises a flag that the worker reads at its next CancellationPending
        /// check, so the UI resets at once while the worker finishes on its own. Install is enabled
        /// only when at least one platform has been found.
        /// </summary>
        public void StopSearching()
        {
            if (this.searchWorker.IsBusy)
            {
                this.searchWorker.CancelAsync();
            }

            this.progressBar.Visible = false;
            this.topLbl.Text = "Install/Update on following MT5 platforms:";
            this.nextBtn.Enabled = foundFolders.Count > 0;
            this.addFolderBtn.Enabled = true;
            this.UpdateList();
        }

        /// <summary>
        /// Only ticked entries are handed on; with none ticked, the page stays and shows a warning.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            List<Mql5Folder> selected = new List<Mql5Folder>();
            foreach (Mql5Folder folder in foundFolders)
            {
                if (folder.selected)
                {
                    selected.Add(folder);
                }
            }

            if (selected.Count > 0)
            {
                Program.selectedFolders = selected;
                this.mainWin.SetPage(new InstallPage(this.mainWin));
            }
            else
                this.mainWin.ShowWarningMessage("Select at least one folder.");
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.StopSearching();
            this.mainWin.Close();
        }

        /// <summary>
        /// Runs on the worker thread; the argument is the path given to StartSearching.
        /// </summary>
        private void searchWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument == null)
            {
                SearchInDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), e);

                SearchInDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), e);

                SearchInDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), e);
            }
            else
            {
                SearchInDirectory((string)e.Argument, e);
            }
        }

        /// <summary>
        /// Searches the root of each ready drive in turn and stops at the first cancellation check;
        /// any exception ends the scan without a report.
        /// </summary>
        private void SearchAllDrives(DoWorkEventArgs e)
        {
            try
            {
                foreach (DriveInfo di in DriveInfo.GetDrives().Where(x => x.IsReady))
                {
                    if (this.searchWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    SearchInDirectory(di.RootDirectory.FullName, e);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks dir itself when its name ends in MQL5 in any case, then every MQL5 folder below
        /// it. Exceptions are swallowed, so a bad or vanished path simply yields no results.
        /// </summary>
        private void SearchInDirectory(string dir, DoWorkEventArgs e)
        {
            try
            {
                if (this.searchWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (dir.ToUpper().EndsWith("MQL5"))
                {
                    Mql5Folder mql5Folder = CheckMql5Folder(dir, e);
                    if (mql5Folder != null)
                    {
                        this.searchWorker.ReportProgress(0, mql5Folder);
                    }
                }

                // IgnoreInaccessible skips unreadable folders instead of aborting the whole
                // enumeration. GetDirectories returns only after the full tree has been walked, so
                // cancellation during that walk is noticed only afterwards in CheckMql5Folder.
                var options = new EnumerationOptions();
                options.IgnoreInaccessible = true;
                options.RecurseSubdirectories = true;
                options.MatchCasing = MatchCasing.CaseInsensitive;
                foreach (string d in Directory.GetDirectories(dir, "MQL5", options))
                {
                    Mql5Folder mql5Folder = CheckMql5Folder(d, e);
                    if (mql5Folder != null)
                    {
                        this.searchWorker.ReportProgress(0, mql5Folder);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null when cancelled, when there is no Experts subfolder, or when no platform can
        /// be resolved. The platform is either the parent folder itself, if it holds a terminal
        /// executable, or the first valid folder listed in the parent's origin.txt.
        /// </summary>
        private Mql5Folder? CheckMql5Folder(string folder, DoWorkEventArgs e)
        {
            try
            {
                if (this.searchWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return null;
                }

                string experts = Path.Combine(folder, "Experts");
                if (!Directory.Exists(experts))
                {
                    return null;
                }

                DirectoryInfo? parent = Directory.GetParent(folder);
                if (parent == null) return null;

                string platform;
                if (IsValidMt5InstallationFolder(parent.FullName))
                {
                    platform = parent.FullName;
                }
                else
                {
                    // A parent with portable.txt but no terminal executable produces no entry.
                    string portableFile = Path.Combine(parent.FullName, "portable.txt");
                    if (File.Exists(portableFile))
                    {
                        return null;
                    }
                    string originFile = Path.Combine(parent.FullName, "origin.txt");
                    if (!File.Exists(originFile))
                    {
                        return null;
                    }

                    string? originPlatform = CheckPathFromOriginFile(originFile);
                    if (originPlatform == null)
                    {
                        return null;
                    }
                    platform = originPlatform;
                }

                // New entries start ticked.
                return new Mql5Folder()
                {
                    mql5Path = folder,
                    platformPath = platform,
                    selected = true
                };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Trims each line and returns the first line that names a valid installation; returns null
        /// if no line matches or the file cannot be read.
        /// </summary>
        private string? CheckPathFromOriginFile(string file)
        {
            try
            {
                foreach(string line in File.ReadAllLines(file))
                {
                    string dir = line.Trim();
                    if (IsValidMt5InstallationFolder(dir))
                    {
                        return dir;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A folder is a platform if it exists and holds terminal.exe or terminal64.exe; null gives
        /// false.
        /// </summary>
        private bool IsValidMt5InstallationFolder(string? folder)
        {
            if (folder == null) return false;

            if (!Directory.Exists(folder))
            {
                return false;
            }
            string terminal = Path.Combine(folder, "terminal.exe");
            string terminal64 = Path.Combine(folder, "terminal64.exe");
            return File.Exists(terminal) || File.Exists(terminal64);
        }

        /// <summary>
        /// Raised on the UI thread, so foundFolders and the list are touched only here and in the
        /// handlers. Contains uses Mql5Folder.Equals, so two MQL5 folders that resolve to the same
        /// platform appear once, and the first one found is kept.
        /// </summary>
        private void searchWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                Mql5Folder mql5Folder = (Mql5Folder)e.UserState;
                if (!this.foundFolders.Contains(mql5Folder))
                {
                    this.foundFolders.Add(mql5Folder);
                    this.UpdateList();
                }
            }
        }

        /// <summary>
        /// The not-found warning appears only for a search that ran to the end with nothing found,
        /// not for a cancelled one.
        /// </summary>
        private void searchWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.StopSearching();

            if (!e.Cancelled)
            {
                if (this.foundFolders.Count == 0)
                {
                    this.mainWin.ShowWarningMessage("Installer could not find any Metatrader 5 (MT5) platforms on this computer." + Environment.NewLine + Environment.NewLine +
                        "Please install Metatrader 5 first before installing Forex Simulator." + Environment.NewLine + Environment.NewLine +
                        "If you use a non-standard installation folder (e.g. portable mode), choose it with [Add folder to search] button.");
                }
            }
        }

        /// <summary>
        /// SetItemChecked raises ItemCheck, which writes the same selected value straight back into
        /// foundFolders[i].
        /// </summary>
        private void UpdateList()
        {
            checkedListBox.Items.Clear();
            for (int i = 0; i < this.foundFolders.Count; i++)
            {
                this.checkedListBox.Items.Add(this.foundFolders[i].platformPath);
                // setting checked must be after adding
                this.checkedListBox.SetItemChecked(i, this.foundFolders[i].selected);
            }
        }

        /// <summary>
        /// NewValue is the state about to be applied; Indeterminate also counts as selected.
        /// </summary>
        private void checkedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this.foundFolders[e.Index].selected = e.NewValue != CheckState.Unchecked;
        }

        /// <summary>
        /// Results from the chosen folder are added to the existing list, and duplicates of a known
        /// platform are dropped.
        /// </summary>
        private void addFolderBtn_Click(object sender, EventArgs e)
        {
            if (this.folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                this.StartSearching(this.folderBrowser.SelectedPath);
            }
        }
    }

    /// <summary>
    /// Equality looks only at platformPath and ignores case; mql5Path and selected are not
    /// compared.
    /// </summary>
    public class Mql5Folder : IEquatable<Mql5Folder>
    {
        public string mql5Path = "";
        public string platformPath = "";
        public bool selected = true;

        public bool Equals(Mql5Folder? other)
        {
            // For example, C:\MT5 and c:\mt5 compare as equal, so the second one is not added.
            return 0 == string.Compare(this.platformPath, other.platformPath, true);
        }
    }
}
