/*
 * Builds and runs the main window's order panel. Each value box has a mode, chosen by a button or
 * a combo box, and the last value of every mode is kept in an array so that switching back
 * restores it. PanelValues reads all fields into an OrderTemplate, which both template saving and
 * order opening use. OpenOrdersFromPanel turns that template into integer-point prices and
 * hundredths of lots, checks every planned order with the simulation before opening any, then adds
 * the extras as user actions. Panel state is saved to and restored from MainWinUserSettings, and
 * typed prices are cleared when the symbol changes.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using ForexSimulatorMT5.userActions;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// The order panel of the main window: trade size, visual mode, SL, TP, pending order, comment,
    /// break-even and trailing stop, in the order MainWinUserSettings keeps them.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// InitializeOrderPanel creates and places these controls and adds them to orderPanel. A
        /// value shown here is saved, restored and used in orders only if PanelValues,
        /// ApplyTemplate and the two settings methods read it too.
        /// </summary>
        private Button lotsBtn;
        private TextBox lotsBox;
        private CheckBox visualModeBtn;
        private Button buyBtn;
        private Button sellBtn;
        private ComboBox slTypeBox;
        private TextBox slBox;
        private ComboBox tpTypeBox;
        private TextBox tpBox;
        private GroupBox pendingGroup;
        private ComboBox pendingTypeBox;
        private CheckBox ocoBox;
        private ComboBox pendingModeBox;
        private TextBox pendingBox;
        private Button placeBtn;
        private LinkLabel commentLink;
        private LinkLabel tsLink;
        private LinkLabel beLink;
        private Button closeLastBtn;
        private Button delLastBtn;
        private Button saveTemplateBtn;
        private Button templatesBtn;

        // Modes shown now and the last value entered for each mode; a zero value means an empty box.
        private int lotsModeIndex, slModeIndex, tpModeIndex, pendingModeIndex;
        /// <summary>
        /// There is one entry per TRADE_SIZE_MODE, indexed by the mode's value. lotsBtn cycles
        /// through lastLotsValues.Length modes and casts the index to TRADE_SIZE_MODE, so the
        /// length must equal the number of trade-size modes. Entry 0 holds the fixed-lot value
        /// shown at start.
        /// </summary>
        private decimal[] lastLotsValues = { 0.1M, 1M, 100M };
        /// <summary>
        /// These are filled at the end of InitializeOrderPanel from the global default distances.
        /// Each needs one entry per item of its combo box, since SwitchMode indexes them with the
        /// combo's SelectedIndex. They stay null until then.
        /// </summary>
        private decimal[] lastSlValues;
        private decimal[] lastTpValues;
        private decimal[] lastPendingValues;

        // Set through the links; pips for the trailing stop and break-even, 0 means off.
        private int orderTsStop, orderTsStart, orderBeAt, orderBeTo;
        /// <summary>
        /// An empty string means no comment. SetComment keeps this field and the link text in step,
        /// and ApplyOrderExtras adds a comment only when it is non-empty.
        /// </summary>
        private string orderComment = "";

        // Prices typed for one symbol make no sense for another, so they are cleared when it changes.
        private int orderPanelSymbolId = -1;

        /// <summary>
        /// Creates every control, places it, hooks its events and adds it to orderPanel while
        /// layout is suspended, then loads the starting mode values and link texts. Combo boxes get
        /// their items before SelectedIndex is set, and the SL, TP and pending-mode handlers are
        /// attached only after that first selection, so no SwitchMode runs while the value arrays
        /// are still null.
        /// </summary>
        private void InitializeOrderPanel()
        {
            lotsBtn = new Button();
            lotsBox = new TextBox();
            visualModeBtn = new CheckBox();
            buyBtn = new Button();
            sellBtn = new Button();
            slTypeBox = new ComboBox();
            slBox = new TextBox();
            tpTypeBox = new ComboBox();
            tpBox = new TextBox();
            pendingGroup = new GroupBox();
            pendingTypeBox = new ComboBox();
            ocoBox = new CheckBox();
            pendingModeBox = new ComboBox();
            pendingBox = new TextBox();
            placeBtn = new Button();
            commentLink = new LinkLabel();
            tsLink = new LinkLabel();
            beLink = new LinkLabel();
            closeLastBtn = new Button();
            delLastBtn = new Button();
            saveTemplateBtn = new Button();
            templatesBtn = new Button();
            orderPanel.SuspendLayout();
            pendingGroup.SuspendLayout();
            // 
            // lotsBtn
            // 
            lotsBtn.Location = new Point(3, 3);
            lotsBtn.Name = "lotsBtn";
            lotsBtn.Size = new Size(100, 25);
            lotsBtn.TabIndex = 0;
            // The button starts on FIXED_LOTS to match lotsModeIndex 0 and lastLotsValues[0];
            // SetLotsMode rewrites this text on every mode change.
            lotsBtn.Text = TRADE_SIZE_MODE.FIXED_LOTS.GetDescription();
            lotsBtn.UseVisualStyleBackColor = true;
            lotsBtn.Click += lotsBtn_Click;
            // 
            // lotsBox
            // 
            lotsBox.Location = new Point(109, 5);
            lotsBox.Name = "lotsBox";
            lotsBox.Size = new Size(120, 20);
            lotsBox.TabIndex = 1;
            // Shows 0.1 formatted in the settings culture, the starting fixed-lot value.
            lotsBox.Text = BoxText(lastLotsValues[0]);
            // 
            // visualModeBtn
            // 
            visualModeBtn.Appearance = Appearance.Button;
            visualModeBtn.Location = new Point(235, 3);
            visualModeBtn.Name = "visualModeBtn";
            visualModeBtn.Size = new Size(92, 25);
            visualModeBtn.TabIndex = 2;
            visualModeBtn.Text = "Visual mode";
            visualModeBtn.TextAlign = ContentAlignment.MiddleCenter;
            visualModeBtn.UseVisualStyleBackColor = true;
            // 
            // buyBtn
            // 
            buyBtn.ForeColor = Color.RoyalBlue;
            // BuyButtonFirst swaps the x positions of the two buttons (3 or 167) together with
            // their tab indexes 3 and 4, so tabbing always runs left to right.
            buyBtn.Location = new Point(GlobalSettings.Instance.BuyButtonFirst ? 3 : 167, 33);
            buyBtn.Name = "buyBtn";
            buyBtn.Size = new Size(160, 42);
            buyBtn.TabIndex = GlobalSettings.Instance.BuyButtonFirst ? 3 : 4;
            buyBtn.Text = "Buy";
            buyBtn.UseVisualStyleBackColor = true;
            buyBtn.Click += (s, e) => BuyClicked();
            // 
            // sellBtn
            // 
            sellBtn.ForeColor = Color.Crimson;
            sellBtn.Location = new Point(GlobalSettings.Instance.BuyButtonFirst ? 167 : 3, 33);
            sellBtn.Name = "sellBtn";
            sellBtn.Size = new Size(160, 42);
            sellBtn.TabIndex = GlobalSettings.Instance.BuyButtonFirst ? 4 : 3;
            sellBtn.Text = "Sell";
            sellBtn.UseVisualStyleBackColor = true;
            sellBtn.Click += (s, e) => SellClicked();
            // 
            // slTypeBox
            // 
            slTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            slTypeBox.Location = new Point(3, 82);
            slTypeBox.Name = "slTypeBox";
            slTypeBox.Size = new Size(100, 21);
            slTypeBox.TabIndex = 5;
            slTypeBox.Items.AddRange(Descriptions<SL_MODE>());
            // This is set before the handler below is attached: lastSlValues is still null here,
            // and SwitchMode would index it.
            slTypeBox.SelectedIndex = 0;
            slTypeBox.SelectedIndexChanged += (s, e) => SwitchMode(slBox, lastSlValues, ref slModeIndex, slTypeBox.SelectedIndex);
            // 
            // slBox
            // 
            slBox.Location = new Point(109, 82);
            slBox.Name = "slBox";
            slBox.Size = new Size(120, 20);
            slBox.TabIndex = 6;
            // 
            // tpTypeBox
            // 
            tpTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            tpTypeBox.Location = new Point(3, 109);
            tpTypeBox.Name = "tpTypeBox";
            tpTypeBox.Size = new Size(100, 21);
            tpTypeBox.TabIndex = 7;
            tpTypeBox.Items.AddRange(Descriptions<TP_MODE>());
            tpTypeBox.SelectedIndex = 0;
            tpTypeBox.SelectedIndexChanged += (s, e) => SwitchMode(tpBox, lastTpValues, ref tpModeIndex, tpTypeBox.SelectedIndex);
            // 
            // tpBox
            // 
            tpBox.Location = new Point(109, 109);
            tpBox.Name = "tpBox";
            tpBox.Size = new Size(120, 20);
            tpBox.TabIndex = 8;
            // 
            // pendingGroup
            // 
            pendingGroup.Controls.Add(pendingTypeBox);
            pendingGroup.Controls.Add(ocoBox);
            pendingGroup.Controls.Add(pendingModeBox);
            pendingGroup.Controls.Add(pendingBox);
            pendingGroup.Controls.Add(placeBtn);
            pendingGroup.Location = new Point(3, 136);
            pendingGroup.Name = "pendingGroup";
            pendingGroup.Size = new Size(324, 75);
            pendingGroup.TabIndex = 9;
            pendingGroup.TabStop = false;
            pendingGroup.Text = "Pending order";
            // 
            // pendingTypeBox
            // 
            pendingTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            pendingTypeBox.Location = new Point(6, 19);
            pendingTypeBox.Name = "pendingTypeBox";
            pendingTypeBox.Size = new Size(220, 21);
            pendingTypeBox.TabIndex = 0;
            pendingTypeBox.Items.AddRange(Descriptions<PENDING_TYPE>());
            // The handler is attached before the first selection, so selecting index 0 runs it and
            // sets ocoBox's visibility from the start.
            pendingTypeBox.SelectedIndexChanged += pendingTypeBox_SelectedIndexChanged;
            pendingTypeBox.SelectedIndex = 0;
            // 
            // ocoBox
            // 
            ocoBox.AutoSize = true;
            ocoBox.Location = new Point(235, 21);
            ocoBox.Name = "ocoBox";
            ocoBox.TabIndex = 1;
            ocoBox.Text = "OCO";
            ocoBox.UseVisualStyleBackColor = true;
            // 
            // pendingModeBox
            // 
            pendingModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            pendingModeBox.Location = new Point(6, 46);
            pendingModeBox.Name = "pendingModeBox";
            pendingModeBox.Size = new Size(94, 21);
            pendingModeBox.TabIndex = 2;
            pendingModeBox.Items.AddRange(Descriptions<PENDING_MODE>());
            pendingModeBox.SelectedIndex = 0;
            // As with SL and TP, the handler is attached only after index 0 is selected, because
            // lastPendingValues is not yet created.
            pendingModeBox.SelectedIndexChanged += (s, e) => SwitchMode(pendingBox, lastPendingValues, ref pendingModeIndex, pendingModeBox.SelectedIndex);
            // 
            // pendingBox
            // 
            pendingBox.Location = new Point(106, 46);
            pendingBox.Name = "pendingBox";
            pendingBox.Size = new Size(120, 20);
            pendingBox.TabIndex = 3;
            // 
            // placeBtn
            // 
            placeBtn.Location = new Point(232, 44);
            placeBtn.Name = "placeBtn";
            placeBtn.Size = new Size(86, 25);
            placeBtn.TabIndex = 4;
            placeBtn.Text = "Place";
            placeBtn.UseVisualStyleBackColor = true;
            // A null market type makes OpenFromPanel place the pending order or orders chosen in
            // pendingTypeBox instead of a market order.
            placeBtn.Click += (s, e) => OpenFromPanel(null);
            // 
            // commentLink
            // 
            commentLink.AutoSize = true;
            commentLink.Location = new Point(5, 218);
            commentLink.Name = "commentLink";
            commentLink.TabIndex = 10;
            commentLink.LinkClicked += commentLink_LinkClicked;
            // 
            // beLink
            // 
            beLink.AutoSize = true;
            beLink.Location = new Point(5, 238);
            beLink.Name = "beLink";
            beLink.TabIndex = 11;
            beLink.LinkClicked += beLink_LinkClicked;
            // 
            // tsLink
            // 
            tsLink.AutoSize = true;
            tsLink.Location = new Point(5, 258);
            tsLink.Name = "tsLink";
            tsLink.TabIndex = 12;
            tsLink.LinkClicked += tsLink_LinkClicked;
            // 
            // closeLastBtn
            // 
            closeLastBtn.Location = new Point(3, 278);
            closeLastBtn.Name = "closeLastBtn";
            closeLastBtn.Size = new Size(160, 24);
            closeLastBtn.TabIndex = 13;
            closeLastBtn.Text = "Close last order";
            closeLastBtn.UseVisualStyleBackColor = true;
            closeLastBtn.Click += closeLastBtn_Click;
            // 
            // delLastBtn
            // 
            delLastBtn.Location = new Point(167, 278);
            delLastBtn.Name = "delLastBtn";
            delLastBtn.Size = new Size(160, 24);
            delLastBtn.TabIndex = 14;
            delLastBtn.Text = "Delete last pending";
            delLastBtn.UseVisualStyleBackColor = true;
            delLastBtn.Click += delLastBtn_Click;
            // 
            // saveTemplateBtn
            // 
            saveTemplateBtn.Location = new Point(3, 304);
            saveTemplateBtn.Name = "saveTemplateBtn";
            saveTemplateBtn.Size = new Size(160, 24);
            saveTemplateBtn.TabIndex = 15;
            saveTemplateBtn.Text = "Save as template...";
            saveTemplateBtn.UseVisualStyleBackColor = true;
            saveTemplateBtn.Click += saveTemplateBtn_Click;
            // 
            // templatesBtn
            // 
            templatesBtn.Location = new Point(167, 304);
            templatesBtn.Name = "templatesBtn";
            templatesBtn.Size = new Size(160, 24);
            templatesBtn.TabIndex = 16;
            templatesBtn.Text = "Templates...";
            templatesBtn.UseVisualStyleBackColor = true;
            templatesBtn.Click += templatesBtn_Click;
            // 
            // orderPanel
            // 
            orderPanel.Controls.Add(lotsBtn);
            orderPanel.Controls.Add(lotsBox);
            orderPanel.Controls.Add(visualModeBtn);
            orderPanel.Controls.Add(buyBtn);
            orderPanel.Controls.Add(sellBtn);
            orderPanel.Controls.Add(slTypeBox);
            orderPanel.Controls.Add(slBox);
            orderPanel.Controls.Add(tpTypeBox);
            orderPanel.Controls.Add(tpBox);
            orderPanel.Controls.Add(pendingGroup);
            orderPanel.Controls.Add(commentLink);
            orderPanel.Controls.Add(tsLink);
            orderPanel.Controls.Add(beLink);
            orderPanel.Controls.Add(closeLastBtn);
            orderPanel.Controls.Add(delLastBtn);
            orderPanel.Controls.Add(saveTemplateBtn);
            orderPanel.Controls.Add(templatesBtn);
            // Layout is resumed from the inside out, the group box before the panel that contains
            // it, once all controls are added.
            pendingGroup.ResumeLayout(false);
            pendingGroup.PerformLayout();
            orderPanel.ResumeLayout(false);
            orderPanel.PerformLayout();

            // Starting values: the default distances of the global settings, ratio 2, one ATR.
            lastSlValues = new decimal[] { GlobalSettings.Instance.DefaultSlDistance, 0, 1 };
            lastTpValues = new decimal[] { GlobalSettings.Instance.DefaultTpDistance, 0, 2, 1 };
            lastPendingValues = new decimal[] { GlobalSettings.Instance.DefaultPendingDistance, 0 };
            slBox.Text = BoxText(lastSlValues[0]);
            tpBox.Text = BoxText(lastTpValues[0]);
            pendingBox.Text = BoxText(lastPendingValues[0]);
            // These three calls also give the links their first text; the LinkLabels are created
            // without any.
            SetComment("");
            SetTrailingStop(0, 0);
            SetBreakEven(0, 0);
        }

        /// <summary>
        /// Lists the descriptions in the order Enum.GetValues returns them, ascending by underlying
        /// value. The panel casts SelectedIndex straight back to the enum, which holds only while
        /// the values run 0, 1, 2 without gaps.
        /// </summary>
        private static string[] Descriptions<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T)).Cast<Enum>().Select(v => v.GetDescription()).ToArray();
        }

        /// <summary>
        /// Zero becomes an empty box, so "none" and a mode never filled look the same. Other values
        /// are formatted with the settings culture, the same one BoxValue and BoxValueOrZero parse
        /// with, so a value survives the round trip through the box.
        /// </summary>
        private static string BoxText(decimal value)
        {
            return value == 0 ? "" : value.ToString(GlobalSettings.Instance.cultureInfo);
        }

        /// <summary>
        /// An empty box is 0 (no SL, no TP); text that is no number or a negative one is refused.
        /// </summary>
        private static decimal BoxValue(TextBox box, string name)
        {
            string text = box.Text.Trim();
            if (text == "")
                return 0;
            // NumberStyles.Number accepts a leading sign and thousands separators, so "-5" parses
            // but fails the value >= 0 test. The FormatException "Invalid SL value: '-5'." then
            // reaches the caller, which shows the message.
            if (decimal.TryParse(text, NumberStyles.Number, GlobalSettings.Instance.cultureInfo, out decimal value) && value >= 0)
                return value;
            throw new FormatException("Invalid " + name + " value: '" + text + "'.");
        }

        /// <summary>
        /// Never throws: TryParse leaves 0 when the text is not a number, so unreadable text is
        /// stored as an empty value. It is used where panel state is only stored, not turned into
        /// an order.
        /// </summary>
        private static decimal BoxValueOrZero(TextBox box)
        {
            decimal.TryParse(box.Text.Trim(), NumberStyles.Number, GlobalSettings.Instance.cultureInfo, out decimal value);
            return value;
        }

        /// <summary>
        /// Keeps the value of the mode left and shows the last value of the mode chosen.
        /// </summary>
        private static void SwitchMode(TextBox box, decimal[] lastValues, ref int modeIndex, int newIndex)
        {
            // The old slot is written before modeIndex moves on. Example: the SL box shows "25" in
            // mode 0 and the user picks mode 2. lastSlValues[0] becomes 25, slModeIndex becomes 2
            // and the box shows lastSlValues[2]; picking mode 0 again brings back "25".
            lastValues[modeIndex] = BoxValueOrZero(box);
            modeIndex = newIndex;
            box.Text = BoxText(lastValues[newIndex]);
        }

        private void lotsBtn_Click(object sender, EventArgs e)
        {
            // Cycles through the modes: with three entries the index goes 0, 1, 2, 0.
            SetLotsMode((lotsModeIndex + 1) % lastLotsValues.Length);
        }

        private void SetLotsMode(int index)
        {
            SwitchMode(lotsBox, lastLotsValues, ref lotsModeIndex, index);
            // The index is cast to TRADE_SIZE_MODE, so it must be one of the mode values.
            lotsBtn.Text = ((TRADE_SIZE_MODE)index).GetDescription();
        }

        private void pendingTypeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One-cancels-other applies only to the paired types.
            ocoBox.Visible = IsPairedPending((PENDING_TYPE)pendingTypeBox.SelectedIndex);
        }

        private static bool IsPairedPending(PENDING_TYPE type)
        {
            return type == PENDING_TYPE.BUY_SELL_STOP || type == PENDING_TYPE.BUY_SELL_LIMIT;
        }

        private static OrderType[] PendingOrderTypes(PENDING_TYPE type)
        {
            // Maps a panel choice to the order types to place. The paired choices give a buy first
            // and a sell second, and OpenFromPanel's visual mode uses element 0 for the single
            // types. Anything not matched above, BUY_SELL_LIMIT included, falls to default.
            switch (type)
            {
                case PENDING_TYPE.BUY_STOP: return new[] { OrderType.BUYSTOP };
                case PENDING_TYPE.SELL_STOP: return new[] { OrderType.SELLSTOP };
                case PENDING_TYPE.BUY_LIMIT: return new[] { OrderType.BUYLIMIT };
                case PENDING_TYPE.SELL_LIMIT: return new[] { OrderType.SELLLIMIT };
                case PENDING_TYPE.BUY_SELL_STOP: return new[] { OrderType.BUYSTOP, OrderType.SELLSTOP };
                default: return new[] { OrderType.BUYLIMIT, OrderType.SELLLIMIT };
            }
        }

        //
        // Comment, trailing stop and break-even links
        //

        private void SetComment(string comment)
        {
            // ApplyOrderPanelSettings later parses this exact text back, so the "Comment: " prefix
            // and the "(none)" wording must stay as that method expects.
            orderComment = comment;
            commentLink.Text = comment == "" ? "Comment: (none)" : "Comment: " + comment;
        }

        private void SetTrailingStop(int stop, int start)
        {
            orderTsStop = stop;
            orderTsStart = start;
            // When settings are restored, LinkNumbers reads this wording back: it must contain
            // exactly two numbers when on and none when off. Example: stop 15, start 5 gives
            // "Trailing stop: 15 pips, from +5 pips", read back as 15 and 5.
            tsLink.Text = stop == 0 ? "Trailing stop: off" : "Trailing stop: " + stop + " pips, from +" + start + " pips";
        }

        private void SetBreakEven(int at, int to)
        {
            orderBeAt = at;
            orderBeTo = to;
            // Same rule as the trailing stop text: at 20, to 2 gives "Break-even: at +20 pips, SL
            // to +2 pips", two numbers, and off gives none.
            beLink.Text = at == 0 ? "Break-even: off" : "Break-even: at +" + at + " pips, SL to +" + to + " pips";
        }

        /// <summary>
        /// The numbers of a link's text in their order, e.g. stop and start of the trailing stop.
        /// </summary>
        private static int[] LinkNumbers(string text)
        {
            // Only runs of digits are taken, so signs and decimal points are dropped: "+5" reads
            // as 5. Null text gives an empty array, which the caller treats as off.
            return Regex.Matches(text ?? "", @"\d+").Cast<Match>().Select(m => int.Parse(m.Value)).ToArray();
        }

        private void commentLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current comment is offered as the starting text. Cancel returns null and leaves
            // everything as it was.
            string[] answer = AskValues("Comment of new orders", new[] { "Comment:" }, new[] { orderComment });
            if (answer == null)
                return;
            string message = "";
            // Order.IsCommentAccepted decides and fills message with the reason to show; the
            // comment is kept only when accepted.
            if (!Order.IsCommentAccepted(answer[0], ref message))
            {
                Utils.ShowWarningMessage(this, message);
                return;
            }
            SetComment(answer[0]);
        }

        private void tsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string[] answer = AskValues("Trailing stop of new orders (0 = off)", new[] { "Trail stop at (pips):", "When in profit (pips):" },
                new[] { orderTsStop.ToString(), orderTsStart.ToString() });
            if (answer == null)
                return;
            // Both values must be whole, non-negative numbers. One failure refuses the pair and
            // keeps the old setting.
            if (!int.TryParse(answer[0], out int stop) || !int.TryParse(answer[1], out int start) || stop < 0 || start < 0)
            {
                Utils.ShowWarningMessage(this, "Please enter whole numbers of pips.");
                return;
            }
            // A zero stop turns the trailing stop off and forces start to 0, so the link shows
            // "off" and templates store no stray start.
            SetTrailingStop(stop, stop == 0 ? 0 : start);
        }

        private void beLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string[] answer = AskValues("Break-even of new orders (0 = off)", new[] { "When in profit (pips):", "Move SL to (pips of profit):" },
                new[] { orderBeAt.ToString(), orderBeTo.ToString() });
            if (answer == null)
                return;
            if (!int.TryParse(answer[0], out int at) || !int.TryParse(answer[1], out int to) || at < 0 || to < 0)
            {
                Utils.ShowWarningMessage(this, "Please enter whole numbers of pips.");
                return;
            }
            // As with the trailing stop, at 0 means off and also clears the target.
            SetBreakEven(at, at == 0 ? 0 : to);
        }

        /// <summary>
        /// A small dialog with one text box per label; null when cancelled. The simulation pauses
        /// meanwhile.
        /// </summary>
        private string[] AskValues(string title, string[] labels, string[] values)
        {
            // Builds a fixed-size dialog whose rows are 28 pixels apart. Example with two labels:
            // boxes at y 12 and 40, buttons at y 76, client height 111. values must have at least
            // as many entries as labels, since it is indexed for each label.
            var form = new MyFormBase();
            var boxes = new TextBox[labels.Length];
            var okBtn = new Button();
            var cancelBtn = new Button();
            form.SuspendLayout();
            for (int i = 0; i < labels.Length; i++)
            {
                form.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 15 + 28 * i), Text = labels[i] });
                boxes[i] = new TextBox { Location = new Point(170, 12 + 28 * i), Size = new Size(160, 20), Text = values[i], TabIndex = i };
                form.Controls.Add(boxes[i]);
            }
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(174, 20 + 28 * labels.Length);
            okBtn.Size = new Size(75, 25);
            okBtn.TabIndex = labels.Length;
            okBtn.Text = "OK";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(255, 20 + 28 * labels.Length);
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.TabIndex = labels.Length + 1;
            cancelBtn.Text = "Cancel";
            // Enter picks OK and Esc picks Cancel. The DialogResult set on each button closes the
            // dialog with that result.
            form.AcceptButton = okBtn;
            form.CancelButton = cancelBtn;
            form.ClientSize = new Size(342, 55 + 28 * labels.Length);
            form.Controls.Add(okBtn);
            form.Controls.Add(cancelBtn);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.Text = title;
            form.ResumeLayout(false);
            form.PerformLayout();

            // The simulation is paused while the modal dialog is open and resumed once it closes.
            PauseBySystem();
            bool ok = form.ShowDialog(this) == DialogResult.OK;
            ResumeBySystem();
            // The texts are read and trimmed before Dispose. A cancelled dialog gives null, which
            // every caller checks first.
            string[] result = ok ? boxes.Select(b => b.Text.Trim()).ToArray() : null;
            form.Dispose();
            return result;
        }

        //
        // Panel values, templates and user settings
        //

        /// <summary>
        /// The panel's fields as an order template (without a name).
        /// </summary>
        private OrderTemplate PanelValues()
        {
            // BoxValue throws FormatException for any invalid box, so callers catch it and show
            // the message instead of using a partial template. The trade-size mode comes from
            // lotsModeIndex, the other modes from the combo indexes cast to their enums.
            return new OrderTemplate()
            {
                tradeSizeMode = (TRADE_SIZE_MODE)lotsModeIndex,
                lots = BoxValue(lotsBox, "trade size"),
                slMode = (SL_MODE)slTypeBox.SelectedIndex,
                sl = BoxValue(slBox, "SL"),
                tpMode = (TP_MODE)tpTypeBox.SelectedIndex,
                tp = BoxValue(tpBox, "TP"),
                pendingType = (PENDING_TYPE)pendingTypeBox.SelectedIndex,
                pendingMode = (PENDING_MODE)pendingModeBox.SelectedIndex,
                pending = BoxValue(pendingBox, "pending"),
                oco = ocoBox.Checked,
                tsStop = orderTsStop,
                tsStart = orderTsStart,
                beAt = orderBeAt,
                beTo = orderBeTo,
                comment = orderComment
            };
        }

        private void ApplyTemplate(OrderTemplate t)
        {
            // SetLotsMode first saves the old box value into its slot, then the template's value
            // overwrites the box. Each combo index set below likewise runs SwitchMode, which shows
            // that mode's last value, so each box is written only after its combo.
            SetLotsMode((int)t.tradeSizeMode);
            lotsBox.Text = BoxText(t.lots);
            slTypeBox.SelectedIndex = (int)t.slMode;
            slBox.Text = BoxText(t.sl);
            tpTypeBox.SelectedIndex = (int)t.tpMode;
            tpBox.Text = BoxText(t.tp);
            // Changing the type also runs pendingTypeBox's handler, which shows or hides ocoBox
            // before its check state is set.
            pendingTypeBox.SelectedIndex = (int)t.pendingType;
            pendingModeBox.SelectedIndex = (int)t.pendingMode;
            pendingBox.Text = BoxText(t.pending);
            ocoBox.Checked = t.oco;
            SetTrailingStop(t.tsStop, t.tsStart);
            SetBreakEven(t.beAt, t.beTo);
            SetComment(t.comment ?? "");
        }

        private void saveTemplateBtn_Click(object sender, EventArgs e)
        {
            OrderTemplate template;
            try
            {
                // The panel is read before a name is asked for, so invalid boxes are reported and
                // no dialog opens.
                template = PanelValues();
            }
            catch (Exception ex)
            {
                ShowPausedMessage(ex.Message, this);
                return;
            }
            string[] answer = AskValues("Save order template", new[] { "Template name:" }, new[] { "" });
            // AskValues trims the answer, so a name of only blanks counts as empty and cancels
            // too.
            if (answer == null || answer[0] == "")
                return;
            template.name = answer[0];
            // An existing name is replaced only after the user confirms. AddOrderTemplate then
            // stores the template and SaveSettings writes the settings at once.
            if (GlobalSettings.Instance.OrderTemplateExists(template.name)
                && !Utils.ShowQuestionMessage(this, "A template named '" + template.name + "' already exists. Overwrite it?"))
                return;
            GlobalSettings.Instance.AddOrderTemplate(template);
            GlobalSettings.Instance.SaveSettings();
        }

        private void templatesBtn_Click(object sender, EventArgs e)
        {
            // The simulation stays paused for the whole dialog; finally resumes it even if
            // applying the chosen template throws.
            PauseBySystem();
            try
            {
                using (var templatesWindow = new TemplatesWindow())
                {
                    templatesWindow.ShowDialog(this);
                    // TemplateToApply stays null when the dialog closes without a choice.
                    if (templatesWindow.TemplateToApply != null)
                        ApplyTemplate(templatesWindow.TemplateToApply);
                }
            }
            finally
            {
                ResumeBySystem();
            }
        }

        private void FillOrderPanelSettings(MainWinUserSettings s)
        {
            // Box values go through BoxValueOrZero, so saving never fails on bad text. Each shown
            // value is first written into its mode's slot, so the saved arrays include what is on
            // screen.
            s.lotsBtnSelectedIndex = lotsModeIndex;
            s.lotsBoxValue = BoxValueOrZero(lotsBox);
            lastLotsValues[lotsModeIndex] = s.lotsBoxValue;
            // The arrays themselves are handed over, not copies, so the settings and the panel
            // share them afterwards.
            s.lastLotsValues = lastLotsValues;
            s.visualModeBtnChecked = visualModeBtn.Checked;
            s.slTypeBoxSelectedIndex = slTypeBox.SelectedIndex;
            s.slBoxValue = BoxValueOrZero(slBox);
            lastSlValues[slModeIndex] = s.slBoxValue;
            s.lastSlValues = lastSlValues;
            s.tpTypeBoxSelectedIndex = tpTypeBox.SelectedIndex;
            s.tpBoxValue = BoxValueOrZero(tpBox);
            lastTpValues[tpModeIndex] = s.tpBoxValue;
            s.lastTpValues = lastTpValues;
            s.pendingTypeBoxSelectedIndex = pendingTypeBox.SelectedIndex;
            s.pendingModeBoxSelectedIndex = pendingModeBox.SelectedIndex;
            s.pendingBoxValue = BoxValueOrZero(pendingBox);
            lastPendingValues[pendingModeIndex] = s.pendingBoxValue;
            s.lastPendingValues = lastPendingValues;
            s.ocoChecked = ocoBox.Checked;
            // The link texts are saved, not the fields; ApplyOrderPanelSettings parses the fields
            // back out of them.
            s.commentLinkText = commentLink.Text;
            s.beLinkText = beLink.Text;
            s.tsLinkText = tsLink.Text;
        }

        private void ApplyOrderPanelSettings(MainWinUserSettings s)
        {
            // The modes are switched first, then the saved values replace the ones they showed.
            SetLotsMode(s.lotsBtnSelectedIndex);
            // A saved array is used only when its length matches the current one; otherwise the
            // starting values stay. The saved box value is written after it, replacing what the
            // mode switch showed.
            if (s.lastLotsValues?.Length == lastLotsValues.Length)
                lastLotsValues = s.lastLotsValues;
            lotsBox.Text = BoxText(s.lotsBoxValue);
            visualModeBtn.Checked = s.visualModeBtnChecked;
            // Selecting the saved index runs SwitchMode on the current array before that array is
            // replaced below.
            slTypeBox.SelectedIndex = s.slTypeBoxSelectedIndex;
            if (s.lastSlValues?.Length == lastSlValues.Length)
                lastSlValues = s.lastSlValues;
            slBox.Text = BoxText(s.slBoxValue);
            tpTypeBox.SelectedIndex = s.tpTypeBoxSelectedIndex;
            if (s.lastTpValues?.Length == lastTpValues.Length)
                lastTpValues = s.lastTpValues;
            tpBox.Text = BoxText(s.tpBoxValue);
            pendingTypeBox.SelectedIndex = s.pendingTypeBoxSelectedIndex;
            pendingModeBox.SelectedIndex = s.pendingModeBoxSelectedIndex;
            if (s.lastPendingValues?.Length == lastPendingValues.Length)
                lastPendingValues = s.lastPendingValues;
            pendingBox.Text = BoxText(s.pendingBoxValue);
            ocoBox.Checked = s.ocoChecked;
            string comment = s.commentLinkText ?? "";
            // Strips the "Comment: " prefix that SetComment writes. The "(none)" text, a missing
            // text or any other wording gives no comment.
            SetComment(comment.StartsWith("Comment: ") && comment != "Comment: (none)" ? comment.Substring("Comment: ".Length) : "");
            int[] ts = LinkNumbers(s.tsLinkText);
            // Anything but exactly two numbers, such as "off" or a missing text, turns the
            // trailing stop off.
            SetTrailingStop(ts.Length == 2 ? ts[0] : 0, ts.Length == 2 ? ts[1] : 0);
            int[] be = LinkNumbers(s.beLinkText);
            SetBreakEven(be.Length == 2 ? be[0] : 0, be.Length == 2 ? be[1] : 0);
        }

        /// <summary>
        /// Shows the chosen symbol's prices on the buttons; typed prices of another symbol are
        /// cleared.
        /// </summary>
        private void UpdateOrderPanel()
        {
            Symbol sym = SelectedSymbol;
            // orderPanelSymbolId is -1 until the first call, so nothing is cleared then. Only
            // price values are cleared; pip, ratio and ATR values still apply to the new symbol.
            if (orderPanelSymbolId >= 0 && orderPanelSymbolId != sym.symbolId)
            {
                ClearPriceValue(slBox, lastSlValues, (int)SL_MODE.SL_PRICE, slModeIndex);
                ClearPriceValue(tpBox, lastTpValues, (int)TP_MODE.TP_PRICE, tpModeIndex);
                ClearPriceValue(pendingBox, lastPendingValues, (int)PENDING_MODE.PENDING_PRICE, pendingModeIndex);
            }
            orderPanelSymbolId = sym.symbolId;
            // Without a tick the buttons keep their previous text.
            if (sym.LastTick != null)
            {
                buyBtn.Text = "Buy " + sym.symbol + "\n" + sym.PriceAsString(sym.LastTick.Ask);
                sellBtn.Text = "Sell " + sym.symbol + "\n" + sym.PriceAsString(sym.LastTick.Bid);
            }
        }

        private static void ClearPriceValue(TextBox box, decimal[] lastValues, int priceMode, int modeIndex)
        {
            // The stored slot is zeroed even when another mode is shown, so switching to the price
            // mode later shows an empty box.
            lastValues[priceMode] = 0;
            if (modeIndex == priceMode)
                box.Text = "";
        }

        //
        // Orders
        //

        private void BuyClicked()
        {
            OpenFromPanel(OrderType.BUY);
        }

        private void SellClicked()
        {
            OpenFromPanel(OrderType.SELL);
        }

        /// <summary>
        /// Opens a market order of marketType, or with null the pending order(s) of the panel. Any
        /// refusal is shown and opens nothing.
        /// </summary>
        private void OpenFromPanel(OrderType? marketType)
        {
            Symbol sym = SelectedSymbol;
            // after the end of a run orders can only be closed or commented
            if (Simulation.Instance.IsEnded())
            {
                // An ended run refuses new orders with the reason from EndReason, before any box
                // is read.
                ShowPausedMessage(EndReason(), this);
                return;
            }
            try
            {
                OrderTemplate values = PanelValues();
                // Visual mode handles one order, so it is used for market orders and single
                // pending types. The paired pending types always go through OpenOrdersFromPanel,
                // even with visual mode on. For a single pending choice, element 0 is its only
                // type.
                if (visualModeBtn.Checked && (marketType != null || !IsPairedPending(values.pendingType)))
                    OpenVisualOrder(marketType ?? PendingOrderTypes(values.pendingType)[0], sym, values);
                else
                    OpenOrdersFromPanel(values, sym, SelectedTimeframe, marketType);
            }
            catch (Exception ex)
            {
                // Any refusal, whether from a box, a check or the terminal, is shown here with the
                // simulation paused instead of being passed on.
                ShowPausedMessage(ex.Message, this);
            }
            // This runs whether or not an order opened, so the window shows the current state
            // either way.
            UpdateAll(false);
        }

        /// <summary>
        /// The user sets entry, SL and TP by moving lines on the terminal's charts; the panel gives
        /// the size, trailing stop, break-even and comment.
        /// </summary>
        private void OpenVisualOrder(OrderType type, Symbol sym, OrderTemplate values)
        {
            // Entry, SL and TP from the panel are not used on this path. Only the size, its mode
            // and the extras are taken.
            if (!CheckIfAnyChartOpen(sym))
            {
                ShowPausedMessage("Please open at least one " + sym.symbol + " chart. It is required to work in Visual Mode.", this);
                return;
            }
            // The simulation is paused and the windows hidden while the dialog is open; finally
            // restores both in reverse order, even on an exception.
            PauseBySystem();
            HideAll();
            try
            {
                using (var visualWindow = new VisualOrderWindow(type, sym, values.tradeSizeMode, values.lots))
                {
                    visualWindow.ShowDialog(this);
                    // NewOrder is null when the dialog closes without an order, and then no extras
                    // are added.
                    if (visualWindow.NewOrder != null)
                        ApplyOrderExtras(new List<Order> { visualWindow.NewOrder }, values);
                }
            }
            finally
            {
                ShowAll();
                ResumeBySystem();
            }
        }

        private void closeLastBtn_Click(object sender, EventArgs e)
        {
            // Acts on the selected symbol only; the panel is refreshed right after.
            Simulation.Instance.CloseLastMarketOrder(SelectedSymbol.symbolId);
            UpdateAll(false);
        }

        private void delLastBtn_Click(object sender, EventArgs e)
        {
            Simulation.Instance.DeleteLastPendingOrder(SelectedSymbol.symbolId);
            UpdateAll(false);
        }

        /// <summary>
        /// Opens on sym what the panel's values describe: a market order of marketType (BUY or
        /// SELL), or with marketType null the pending order(s) of values.pendingType, the paired
        /// types placing a buy and a sell. Prices are integer points; a zero SL or TP value means
        /// none. ATR multiples use the terminal's ATR on tf. Every order is computed and checked
        /// before any opens, so a refusal (the exception thrown) opens nothing. Trailing stop,
        /// break-even, comment and OCO are then set through their user actions.
        /// </summary>
        public static List<Order> OpenOrdersFromPanel(OrderTemplate values, Symbol sym, TIMEFRAME tf, OrderType? marketType)
        {
            Simulation sim = Simulation.Instance;
            // A market order gives one type; a pending choice gives one or two.
            OrderType[] types = marketType != null ? new[] { marketType.Value } : PendingOrderTypes(values.pendingType);
            // The ATR is requested only when an SL or TP is in ATR mode with a nonzero value,
            // since GetAtrPoints asks the terminal and throws when the ATR is not positive.
            // Otherwise atrPts stays 0 and is unused.
            bool needsAtr = (values.slMode == SL_MODE.SL_ATR && values.sl != 0) || (values.tpMode == TP_MODE.TP_ATR && values.tp != 0);
            int atrPts = needsAtr ? GetAtrPoints(sym, tf) : 0;

            // All orders are computed first, and CalcOrderFromPanel can itself refuse, for example
            // a TP ratio without an SL.
            var planned = types.Select(type => CalcOrderFromPanel(values, sym, type, atrPts)).ToList();
            foreach (var o in planned)
            {
                // the price checks come first: an SL at the entry gives risk sizing no distance
                if (marketType != null)
                    sim.CheckMarket(o.type, o.sl, o.tp, o.lots, sym.symbolId);
                else
                    sim.CheckPending(o.type, o.price, o.sl, o.tp, sym.symbolId);
                // Zero or negative lots throw RiskException; fixed lots under 0.01 truncate to 0
                // and end here.
                if (o.lots <= 0)
                    throw new RiskException();
            }

            // This is reached only when every planned order passed its checks, so a refused pair
            // opens neither order. ToList opens the orders now rather than lazily, before the
            // extras are applied.
            var orders = planned.Select(o => marketType != null
                ? sim.OpenMarketOrder(o.type, o.lots, o.sl, o.tp, sym.symbolId)
                : sim.PlacePendingOrder(o.type, o.price, o.lots, o.sl, o.tp, sym.symbolId)).ToList();
            ApplyOrderExtras(orders, values);
            return orders;
        }

        /// <summary>
        /// Entry price, lots (hundredths), SL and TP in points of one order of the panel's values.
        /// </summary>
        private static (OrderType type, int price, int lots, int sl, int tp) CalcOrderFromPanel(OrderTemplate values, Symbol sym, OrderType type, int atrPts)
        {
            // Long covers BUY and the two buy pendings. A long order is priced from the Ask with
            // its SL below and TP above; a short one from the Bid with its SL above and TP below.
            bool isLong = type == OrderType.BUY || type == OrderType.BUYLIMIT || type == OrderType.BUYSTOP;
            int dir = isLong ? 1 : -1;
            int current = isLong ? sym.LastTick.Ask : sym.LastTick.Bid;

            // Stops sit beyond the current price, limits before it: a buy stop above the Ask, a sell
            // limit above the Bid.
            int price = current;
            // Only pending orders move away from the current price. Example in distance mode with
            // pipSizePts 10 and 15 pips: a BUYSTOP at Ask 110000 goes to 110150, a BUYLIMIT to
            // 109850.
            if (type != OrderType.BUY && type != OrderType.SELL)
            {
                // Price mode takes the typed price and converts it to points with PriceToInt, with
                // no distance from the current price.
                if (values.pendingMode == PENDING_MODE.PENDING_PRICE)
                    price = sym.PriceToInt(values.pending);
                else
                    price = current + (type == OrderType.BUYSTOP || type == OrderType.SELLLIMIT ? 1 : -1) * PipsToPoints(values.pending, sym);
            }

            int sl = 0;
            // A zero value means no SL. Example: a BUY at 110000 with pipSizePts 10 and SL 20 pips
            // gives sl = 110000 - 1 * 200 = 109800, while a sell would put it at 110200. In ATR
            // mode, 1.5 times an ATR of 80 points is 120 points.
            if (values.sl != 0)
            {
                if (values.slMode == SL_MODE.SL_PRICE)
                    sl = sym.PriceToInt(values.sl);
                else
                    sl = price - dir * (values.slMode == SL_MODE.SL_PIPS ? PipsToPoints(values.sl, sym) : (int)Math.Round(values.sl * atrPts));
            }

            int tp = 0;
            if (values.tp != 0)
            {
                // The ratio needs a distance between entry and SL, so a TP ratio with no SL throws
                // TpRatioNoSlException.
                if (values.tpMode == TP_MODE.TP_RATIO && sl == 0)
                    throw new TpRatioNoSlException();
                switch (values.tpMode)
                {
                    case TP_MODE.TP_PRICE: tp = sym.PriceToInt(values.tp); break;
                    case TP_MODE.TP_PIPS: tp = price + dir * PipsToPoints(values.tp, sym); break;
                    // Continuing the BUY with its SL at 109800, ratio 2 gives tp = 110000 + 2 *
                    // 200 = 110400.
                    case TP_MODE.TP_RATIO: tp = price + dir * (int)Math.Round(values.tp * Math.Abs(price - sl)); break;
                    case TP_MODE.TP_ATR: tp = price + dir * (int)Math.Round(values.tp * atrPts); break;
                }
            }

            int lots;
            // The cast to int truncates, so 0.257 lots becomes 25 and 0.005 becomes 0.
            if (values.tradeSizeMode == TRADE_SIZE_MODE.FIXED_LOTS)
            {
                // Lots are counted in hundredths, so 0.25 lots becomes 25.
                lots = (int)(values.lots * 100M);
            }
            else
            {
                // Risk-based sizing depends on the SL distance, so it throws
                // RiskBasedNoSlException when there is no SL.
                if (sl == 0)
                    throw new RiskBasedNoSlException();
                // In percent mode the box value is a percentage of the balance: 1.5 with a balance
                // of 10000 risks 150.00. In the other risk mode the box value is the money itself.
                double money = values.tradeSizeMode == TRADE_SIZE_MODE.PERCENT_RISK
                    ? Math.Round(Simulation.Instance.account.balance * (double)values.lots * 0.01, 2)
                    : (double)values.lots;
                // The distance passed is the absolute gap between SL and entry in points, 200 in
                // the example above.
                lots = sym.CalcLotsForRiskedMoney(Math.Abs(sl - price), money);
            }
            return (type, price, lots, sl, tp);
        }

        private static int PipsToPoints(decimal pips, Symbol sym)
        {
            // Math.Round on a decimal rounds halves to even, so with pipSizePts 10, 0.25 pips
            // gives 2 points and 0.35 gives 4.
            return (int)Math.Round(pips * sym.pipSizePts);
        }

        /// <summary>
        /// The terminal's ATR of the chosen timeframe with the ATR period of the global settings, in
        /// points; 0 (too few bars, or no terminal) is refused.
        /// </summary>
        private static int GetAtrPoints(Symbol sym, TIMEFRAME tf)
        {
            int period = GlobalSettings.Instance.AtrPeriod;
            // The reply is read right after the request is sent. Its result is an ATR in price
            // units, which PriceToInt turns into points.
            MT5Server.Instance.Send(new GetAtrMessage(sym.symbol, tf, period));
            double atr = new GetAtrResponse().Receive().result;
            // Zero or less counts as no ATR and refuses the order, naming the symbol, timeframe
            // and period in the exception.
            if (atr <= 0)
                throw new TooFewBarsForAtrException(sym.symbol, tf, period);
            return sym.PriceToInt(atr);
        }

        /// <summary>
        /// Sets OCO (paired pendings), trailing stop, break-even and comment through their user
        /// actions, so a rewind replays them.
        /// </summary>
        private static void ApplyOrderExtras(List<Order> orders, OrderTemplate values)
        {
            Simulation sim = Simulation.Instance;
            foreach (Order ord in orders)
            {
                // OCO is linked only when exactly two orders were created and they are pending, as
                // the paired types give. Each of the two tickets gets its own action.
                if (values.oco && orders.Count == 2 && !ord.IsMarket)
                    new AddRemoveOCOAction(sim.CurrentTime, ord.ticket).Execute(sim);
                // Each extra is an action executed now at the simulation's current time. Zero
                // values and an empty comment add no action.
                if (values.tsStop > 0)
                    new ModTrailingStopAction(sim.CurrentTime, ord.ticket, values.tsStop, values.tsStart).Execute(sim);
                if (values.beAt > 0)
                    new ModAutoBEAction(sim.CurrentTime, ord.ticket, values.beAt, values.beTo).Execute(sim);
                if (!string.IsNullOrEmpty(values.comment))
                    new ChangeCommentAction(sim.CurrentTime, ord.ticket, values.comment).Execute(sim);
            }
        }
    }
}
