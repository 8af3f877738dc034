namespace ForexSimulatorMT5 {
    /// <summary>
    /// A combo box whose drop-down is a list of check boxes. Its text shows the checked items
    /// joined by ValueSeparator. Items, checks and CheckOnClick belong to the check list; the
    /// combo box's own list stays empty (the designer sets DropDownHeight = 1). DropDownClosed is
    /// raised when the check list closes.
    /// </summary>
    public class CheckedComboBox : ComboBox {

        private readonly CheckedListBox list;
        private readonly ToolStripDropDown dropDown;
        private readonly ToolStripControlHost host;
        private DateTime closedByClickTime;

        public CheckedComboBox() {
            list = new CheckedListBox {
                BorderStyle = BorderStyle.FixedSingle,
                IntegralHeight = false
            };
            list.ItemCheck += list_ItemCheck;
            host = new ToolStripControlHost(list) {
                AutoSize = false,
                ControlAlign = ContentAlignment.TopLeft,
                Margin = Padding.Empty,
                Padding = Padding.Empty
            };
            dropDown = new ToolStripDropDown {
                Padding = Padding.Empty
            };
            dropDown.Items.Add(host);
            dropDown.Closed += dropDown_Closed;
        }

        /// <summary>
        /// Separator put between the checked items in the text.
        /// </summary>
        public string ValueSeparator { get; set; } = ", ";

        public bool CheckOnClick {
            get { return list.CheckOnClick; }
            set { list.CheckOnClick = value; }
        }

        public new CheckedListBox.ObjectCollection Items {
            get { return list.Items; }
        }

        public CheckedListBox.CheckedItemCollection CheckedItems {
            get { return list.CheckedItems; }
        }

        public bool GetItemChecked(int index) {
            return list.GetItemChecked(index);
        }

        public void SetItemChecked(int index, bool value) {
            // Raises ItemCheck when the check changes, which updates the text.
            list.SetItemChecked(index, value);
        }

        public void ShowDropDown() {
            int rows = Math.Max(1, Math.Min(list.Items.Count, 12));
            list.Font = Font;
            list.Size = new Size(Width, rows * list.ItemHeight + 4);
            host.Size = list.Size;
            dropDown.Show(this, new Point(0, Height));
            list.Focus();
        }

        protected override void OnDropDown(EventArgs e) {
            base.OnDropDown(e);
            // The combo box's own (empty) list closes at once; the check list opens instead, unless
            // this same click on the combo box has just closed it.
            bool reopen = (DateTime.UtcNow - closedByClickTime).TotalMilliseconds > 300;
            BeginInvoke(new Action(() => {
                DroppedDown = false;
                if (reopen) {
                    ShowDropDown();
                }
            }));
        }

        protected override void OnDropDownClosed(EventArgs e) {
            // Only the check list's closing is reported (dropDown_Closed).
        }

        protected override void OnKeyPress(KeyPressEventArgs e) {
            // The text only shows the checked items; it is not typed in.
            e.Handled = true;
        }

        private void dropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            if (ClientRectangle.Contains(PointToClient(Cursor.Position))) {
                closedByClickTime = DateTime.UtcNow;
            }
            base.OnDropDownClosed(EventArgs.Empty);
        }

        private void list_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Raised before the check changes, so the new state of that item comes from e.
            UpdateText(e.Index, e.NewValue == CheckState.Checked);
        }

        private void UpdateText(int changedIndex, bool changedChecked) {
            List<string> names = [];
            for (int i = 0; i < list.Items.Count; i++) {
                if (i == changedIndex ? changedChecked : list.GetItemChecked(i)) {
                    names.Add(list.Items[i].ToString()!);
                }
            }
            Text = string.Join(ValueSeparator, names);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
