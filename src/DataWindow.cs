/*
 * Lists every symbol of the chosen tick-data provider in a virtual-mode grid and lets the user
 * download, update or delete each symbol's tick file in the data folder. Choosing a provider
 * rebuilds three per-row arrays (first day, last day, checkbox state) sized to that provider's
 * symbol count, and ScanDataFolder fills the day arrays from each file's header. CellValueNeeded
 * then draws every cell from those arrays on demand. Row links and bulk buttons both build
 * DownloadParams lists, show MultiDownloadWindow modally, then rescan so the grid matches the
 * files on disk.
 */
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ForexSimulatorMT5 {
    public partial class DataWindow : MyFormBase {

        /// <summary>
        /// Provider and its info object are replaced together whenever the combo selection changes;
        /// every symbol lookup below goes through providerInfo.
        /// </summary>
        private TICK_PROVIDER provider;
        private IProviderInfo providerInfo;
        /// <summary>
        /// Count of AvailableSymbolNames for the current provider; grid rows and all three arrays
        /// are indexed 0 to nSymbols - 1.
        /// </summary>
        private int nSymbols;
        /// <summary>
        /// Day numbers taken from each row's tick file header; 0 in both means no readable file was
        /// found, which hides the Update and Clear links.
        /// </summary>
        private int[] downloadedFrom;
        private int[] downloadedTo;
        /// <summary>
        /// Checkbox state per row is kept here because the grid runs in virtual mode and stores no
        /// cell values itself.
        /// </summary>
        private bool[] selection;

        public DataWindow() {
            InitializeComponent();
            // Grid options can only be applied once InitializeComponent has created the grid.
            Utils.SetGridOptions(dataGridView);
        }

        /// <summary>
        /// Assigning SelectedIndex = 0 raises SelectedIndexChanged, which loads the first
        /// provider's symbols and scans the folder, so the window opens already populated.
        /// </summary>
        private void DataWindow_Load(object sender, EventArgs e) {

            folderBrowser.SelectedPath = GlobalSettings.Instance.DataFolder;
            folderBox.Text = GlobalSettings.Instance.DataFolder;

            providerBox.Items.Clear();
            providerBox.Items.AddRange(TickFileUtils.GetProviderNames());
            providerBox.SelectedIndex = 0;
        }

        private void providerBox_SelectedIndexChanged(object sender, EventArgs e) {

            // The combo index is used directly as an index into GetProviders(), so that array's
            // order must match GetProviderNames().
            provider = TickFileUtils.GetProviders()[providerBox.SelectedIndex];
            providerInfo = TickFileUtils.GetProviderInfo(provider);
            nSymbols = providerInfo.AvailableSymbolNames().Length;

            // New arrays start at 0 and false, so each row begins unselected and without data
            // until ScanDataFolder fills it.
            downloadedFrom = new int[nSymbols];
            downloadedTo = new int[nSymbols];
            selection = new bool[nSymbols];
            downloadedFrom.Initialize();
            downloadedTo.Initialize();
            selection.Initialize();

            // Setting RowCount makes the grid ask for each cell through CellValueNeeded instead of
            // holding values.
            dataGridView.RowCount = nSymbols;

            // Forex symbols get a white row and all others WhiteSmoke, so the two kinds can be
            // told apart.
            for (int i = 0; i < nSymbols; i++) {
                dataGridView.Rows[i].DefaultCellStyle.BackColor = providerInfo.IsForexSymbol(providerInfo.AvailableSymbolNames()[i]) ?
                    System.Drawing.Color.White :
                    System.Drawing.Color.WhiteSmoke;
            }

            ScanDataFolder();
        }

        /// <summary>
        /// Column indexes follow the designer order: 0 checkbox, 1 symbol, 2 downloaded range, 3
        /// Update, 4 Download, 5 Clear. A non-forex symbol shows as "name - description"; an empty
        /// string in a link cell hides that link.
        /// </summary>
        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {

            int iRow = e.RowIndex;
            int iColumn = e.ColumnIndex;

            // Rows beyond the current symbol count can be requested while the row count changes;
            // they get an empty value rather than reading past the arrays.
            if (iRow >= nSymbols) {
                e.Value = "";
                return;
            }

            switch (iColumn) {
                case 0:
                    e.Value = selection[iRow];
                    break;
                case 1:
                    string symbol = providerInfo.AvailableSymbolNames()[iRow];
                    if (providerInfo.IsForexSymbol(symbol)) {
                        e.Value = symbol;
                    }
                    else {
                        e.Value = symbol + " - " + providerInfo.SymbolDescription(symbol);
                    }
                    break;
                case 2:
                    if (downloadedFrom[iRow] > 0 && downloadedTo[iRow] > 0) {
                        e.Value = Utils.DayRangeToString(downloadedFrom[iRow], downloadedTo[iRow]);
                    }
                    else {
                        e.Value = "";
                    }
                    break;
                case 3:
                    e.Value = IsUpdatePossible(iRow) ? "Update" : "";
                    break;
                case 4:
                    e.Value = "Download";
                    break;
                case 5:
                    e.Value = IsClearPossible(iRow) ? "Clear" : "";
                    break;
            }
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {

            int iRow = e.RowIndex;
            int iColumn = e.ColumnIndex;
            if (iRow < 0 || iRow >= nSymbols) {
                return;
            }
            // Only link cells act, so clicks on the checkbox, symbol and range columns fall
            // through here.
            if (!(dataGridView.Rows[iRow].Cells[iColumn] is DataGridViewLinkCell)) {
                return;
            }

            switch (iColumn) {
                case 3:
                    HandleUpdate(iRow);
                    break;
                case 4:
                    HandleDownload(iRow);
                    break;
                case 5:
                    HandleClear(iRow);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resumes from the day after the last stored day: with lastDay 19000, fromDay is 19001 and
        /// update is true. Whatever the dialog does, every row is rescanned after it closes.
        /// </summary>
        private void HandleUpdate(int row) {

            int fromDay = downloadedTo[row] + 1;
            string symbol = providerInfo.AvailableSymbolNames()[row];
            List<DownloadParams> downloadParams = new List<DownloadParams>() {
                new DownloadParams() {
                    symbol = symbol,
                    digits = providerInfo.NumberOfDigits(symbol),
                    fromDay = fromDay,
                    provider = provider,
                    row = row,
                    tickFilePath = GetTickFilePath(row),
                    update = true
                }
            };
            MultiDownloadWindow downloadWindow = new MultiDownloadWindow(downloadParams);
            downloadWindow.ShowDialog(this);
            ScanDataFolder();
        }

        private void HandleDownload(int row) {

            // The overwrite warning appears only when the row already has data; declining aborts
            // before the range dialog opens.
            if (IsClearPossible(row)) {
                if (!Utils.ShowQuestionMessage(this, 
                    "You are about to overwrite existing " + providerInfo.AvailableSymbols()[row] +
                    " historical data with a new range of data." + Environment.NewLine + Environment.NewLine +
                    "Are you sure to continue?")) {
                    return;
                }
            }

            DownloadDialog downloadDialog = new DownloadDialog();
            downloadDialog.ShowDialog(this);

            if (downloadDialog.DownloadClicked) {
                string symbol = providerInfo.AvailableSymbolNames()[row];
                // fromDay is the day number of the current UTC time moved back YearsSelected
                // years, so choosing 2 starts the download two years before today.
                int fromDay = Utils.TimeToDayNumber(Utils.ToUnixTime(DateTime.UtcNow.AddYears(-downloadDialog.YearsSelected)));

                List<DownloadParams> downloadParams = new List<DownloadParams>() {
                    new DownloadParams() {
                        symbol = symbol,
                        digits = providerInfo.NumberOfDigits(symbol),
                        fromDay = fromDay,
                        provider = provider,
                        row = row,
                        tickFilePath = GetTickFilePath(row),
                        update = false
                    }
                };
                MultiDownloadWindow downloadWindow = new MultiDownloadWindow(downloadParams);
                downloadWindow.ShowDialog(this);
                ScanDataFolder();
            }
        }

        /// <summary>
        /// A missing file is skipped silently. A failed delete shows an error, but the rescan still
        /// runs so the grid reflects what remains on disk.
        /// </summary>
        private void HandleClear(int row) {

            if (Utils.ShowQuestionMessage(this, "Are you sure to delete all " + providerInfo.AvailableSymbols()[row] + " historical data?")) {
                string filePath = GetTickFilePath(row);
                try {
                    if (File.Exists(filePath)) {
                        File.Delete(filePath);
                    }
                }
                catch (Exception ex) {
                    Utils.ShowErrorMessage(this, "Could not delete file: " + filePath, ex);
                }
                ScanDataFolder();
            }
        }

        /// <summary>
        /// Scanning, downloading and deleting all derive the path here from the symbol name and
        /// provider, so they always refer to the same file.
        /// </summary>
        private string GetTickFilePath(int row) {
            return TickFileUtils.FullCtfFilePath(providerInfo.AvailableSymbolNames()[row], provider);
        }

        /// <summary>
        /// After every row is rescanned, Invalidate makes the grid request all cell values again.
        /// </summary>
        private void ScanDataFolder() {

            for (int i = 0; i < nSymbols; i++) {
                ScanData(i);
            }
            dataGridView.Invalidate();
        }

        /// <summary>
        /// Both days are reset first, so a missing file or a header that fails to read leaves the
        /// row showing no data; exceptions are only logged.
        /// </summary>
        private void ScanData(int row) {

            downloadedFrom[row] = 0;
            downloadedTo[row] = 0;

            string filePath = GetTickFilePath(row);
            try {
                if (File.Exists(filePath)) {
                    TickFileHeader header = TickFileHeader.ReadHeader(filePath);
                    downloadedFrom[row] = header.firstDay;
                    downloadedTo[row] = header.lastDay;
                }
            }
            catch (Exception ex) {
                Utils.AddLog(ex.ToString());
            }
        }

        /// <summary>
        /// Both Update and Clear require a header with a positive first and last day.
        /// </summary>
        private bool IsUpdatePossible(int row) {
            return downloadedFrom[row] > 0 && downloadedTo[row] > 0;
        }

        private bool IsClearPossible(int row) {
            return IsUpdatePossible(row);
        }

        /// <summary>
        /// The new folder is saved to settings before the rescan; cancelling the dialog changes
        /// nothing.
        /// </summary>
        private void browseBtn_Click(object sender, EventArgs e) {
            if (folderBrowser.ShowDialog(this) == DialogResult.OK) {
                GlobalSettings.Instance.DataFolder = folderBrowser.SelectedPath;
                GlobalSettings.Instance.SaveSettings();
                folderBox.Text = GlobalSettings.Instance.DataFolder;
                ScanDataFolder();
            }
        }

        /// <summary>
        /// Clearing the selection on every change keeps rows from showing as highlighted; only the
        /// checkboxes mark rows.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e) {
            dataGridView.ClearSelection();
        }

        /// <summary>
        /// The stored flag is flipped rather than read from the cell, so this depends on each
        /// committed checkbox edit raising the event exactly once: false, then a click and EndEdit,
        /// gives true.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == 0 && e.RowIndex > -1) {
                selection[e.RowIndex] = !selection[e.RowIndex];
            }
        }

        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {

            if (e.ColumnIndex == 0 && e.RowIndex > -1) {
                // this ensures that the value is getting pushed to the datasource immediately
                // and invoke CellValueChanged event
                dataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Only selected rows that already have data are updated, each resuming from its own
        /// lastDay + 1; separate messages cover an empty selection and a selection with nothing to
        /// update.
        /// </summary>
        private void updateSelBtn_Click(object sender, EventArgs e) {
            var selectedRows = SelectedRows();
            List<int> updatable = new List<int>();
            List<DownloadParams> downloadParams = new List<DownloadParams>();

            if (selectedRows.Count == 0) {
                Utils.ShowWarningMessage(this, "Nothing is selected. Select at least one instrument.");
                return; // nothing selected
            }

            foreach (var iRow in selectedRows) {
                if (IsUpdatePossible(iRow)) {
                    updatable.Add(iRow);
                }
            }

            if (updatable.Count == 0) {
                Utils.ShowNeutralMessage(this, "There is nothing to update.");
                return;
            }

            foreach (var iRow in updatable) {
                int fromDay = downloadedTo[iRow] + 1;
                string symbol = providerInfo.AvailableSymbolNames()[iRow];
                downloadParams.Add(new DownloadParams() {
                    symbol = symbol,
                    digits = providerInfo.NumberOfDigits(symbol),
                    fromDay = fromDay,
                    provider = provider,
                    row = iRow,
                    tickFilePath = GetTickFilePath(iRow),
                    update = true
                });
            }

            MultiDownloadWindow downloadWindow = new MultiDownloadWindow(downloadParams);
            downloadWindow.ShowDialog(this);
            ScanDataFolder();
        }

        /// <summary>
        /// One confirmation counts the selected rows that already have data, and then every
        /// selected row, with or without data, gets the same fromDay from a single range dialog.
        /// </summary>
        private void downloadSelBtn_Click(object sender, EventArgs e) {
            var selectedRows = SelectedRows();
            List<DownloadParams> downloadParams = new List<DownloadParams>();
            if (selectedRows.Count == 0) {
                Utils.ShowWarningMessage(this, "Nothing is selected. Select at least one instrument.");
                return; // nothing selected
            }

            int clearableCount = 0;
            foreach (var iRow in selectedRows) {
                if (IsClearPossible(iRow)) {
                    clearableCount++;
                }
            }
            if (clearableCount > 0) {
                if (!Utils.ShowQuestionMessage(this, 
                    "You are about to overwrite historical data for " + clearableCount.ToString() + 
                    " instrument(s) with a new range of data." + Environment.NewLine + Environment.NewLine +
                    "Are you sure to continue?")) {
                    return;
                }
            }

            DownloadDialog downloadDialog = new DownloadDialog();
            downloadDialog.ShowDialog(this);

            if (downloadDialog.DownloadClicked) {
                int fromDay = Utils.TimeToDayNumber(Utils.ToUnixTime(DateTime.UtcNow.AddYears(-downloadDialog.YearsSelected)));

                foreach (var iRow in selectedRows) {
                    string symbol = providerInfo.AvailableSymbolNames()[iRow];
                    downloadParams.Add(new DownloadParams() {
                        symbol = symbol,
                        digits = providerInfo.NumberOfDigits(symbol),
                        fromDay = fromDay,
                        provider = provider,
                        row = iRow,
                        tickFilePath = GetTickFilePath(iRow),
                        update = false
                    });
                }

                MultiDownloadWindow downloadWindow = new MultiDownloadWindow(downloadParams);
                downloadWindow.ShowDialog(this);
                ScanDataFolder();
            }
        }

        /// <summary>
        /// The same positive-day test as IsClearPossible picks the rows with files to delete. A
        /// failed delete is only logged, so the remaining files are still processed before the
        /// rescan.
        /// </summary>
        private void clearSelBtn_Click(object sender, EventArgs e) {
            var selectedRows = SelectedRows();
            List<int> clearable = new List<int>();

            if (selectedRows.Count == 0) {
                Utils.ShowWarningMessage(this, "Nothing is selected. Select at least one instrument.");
                return; // nothing selected
            }

            foreach (var iRow in selectedRows) {
                if (downloadedFrom[iRow] > 0 && downloadedTo[iRow] > 0) {
                    clearable.Add(iRow);
                }
            }

            if (clearable.Count == 0) {
                Utils.ShowNeutralMessage(this, "Nothing to delete.");
                return;
            }

            if (Utils.ShowQuestionMessage(this, "Are you sure to delete " + clearable.Count + " historical data files?")) {
                foreach (var iRow in clearable) {
                    string filePath = GetTickFilePath(iRow);
                    try {
                        if (File.Exists(filePath)) {
                            File.Delete(filePath);
                        }
                    }
                    catch {
                        Utils.AddLog("Could not delete file: " + filePath);
                    }
                }
                ScanDataFolder();
            }
        }

        /// <summary>
        /// Returns the indexes of checked rows in ascending order; an empty list means nothing is
        /// checked.
        /// </summary>
        private List<int> SelectedRows() {
            List<int> selectedRows = new List<int>();
            for (int i = 0; i < selection.Length; i++) {
                if (selection[i]) {
                    selectedRows.Add(i);
                }
            }
            return selectedRows;
        }

        /// <summary>
        /// Toggles as a group: if no row is checked, all become checked; if any is checked, all are
        /// cleared. With 2 of 10 checked, one click clears all 10. InvalidateColumn(0) repaints
        /// only the checkboxes.
        /// </summary>
        private void selectBtn_Click(object sender, EventArgs e) {
            bool select = (SelectedRows().Count <= 0);
            for (int i = 0; i < selection.Length; i++) {
                selection[i] = select;
            }
            dataGridView.InvalidateColumn(0);
        }

        private void closeBtn_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
