/*
 * Shows the saved order templates and lets the user pick one to apply or delete one. FillList
 * loads the templates from GlobalSettings into the list box, and UpdateFields copies the selected
 * template's values into the read-only labels. Removing a template deletes it from the settings,
 * saves them at once and rebuilds the list. Loading a template stores it in templateToApply and
 * closes the window, so the caller reads TemplateToApply after the window has closed.
 */
using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    public partial class TemplatesWindow : MyFormBase
    {
        /// <summary>
        /// Stays null unless Load is clicked with a template selected, so null tells the caller
        /// that nothing was chosen.
        /// </summary>
        OrderTemplate templateToApply;
        public TemplatesWindow()
        {
            InitializeComponent();
        }

        public OrderTemplate TemplateToApply
        {
            get { return templateToApply; }
        }

        private void TemplatesWindow_Load(object sender, EventArgs e)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            FillList();
        }

        /// <summary>
        /// Every list item is an OrderTemplate, which lets UpdateFields and the button handlers
        /// cast SelectedItem directly.
        /// </summary>
        private void FillList()
        {
            templatesList.Items.Clear();
            foreach (OrderTemplate ot in GlobalSettings.Instance.ListOrderTemplates())
            {
                templatesList.Items.Add(ot);
            }
            if (templatesList.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which already refreshes
                // the labels.
                templatesList.SelectedIndex = 0;
            }
            else
            {
                templatesList.SelectedIndex = -1;
            }
            // Keeps the labels in step with the list even when no change event fires, such as an
            // empty list showing "No templates".
            UpdateFields();
        }

        private void templatesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateFields();
        }

        private void UpdateFields()
        {
            OrderTemplate selectedTemplate = (OrderTemplate)templatesList.SelectedItem;
            if (selectedTemplate != null)
            {
                nameLbl.Text = selectedTemplate.name;
                // Each header shows its mode's description, so that text names the unit of the
                // number beside it.
                sizeHeader.Text = selectedTemplate.tradeSizeMode.GetDescription();
                sizeLbl.Text = selectedTemplate.lots.ToString(GlobalSettings.Instance.cultureInfo);
                slHeader.Text = selectedTemplate.slMode.GetDescription();
                slLbl.Text = selectedTemplate.sl.ToString(GlobalSettings.Instance.cultureInfo);
                tpHeader.Text = selectedTemplate.tpMode.GetDescription();
                tpLbl.Text = selectedTemplate.tp.ToString(GlobalSettings.Instance.cultureInfo);
                commentLbl.Text = selectedTemplate.comment;
                pendingTypeLbl.Text = selectedTemplate.pendingType.GetDescription();
                distanceHeader.Text = selectedTemplate.pendingMode.GetDescription();
                distanceLbl.Text = selectedTemplate.pending.ToString(GlobalSettings.Instance.cultureInfo);
                ocoLbl.Text = selectedTemplate.oco ? "yes" : "no";
                // The one-close-other row appears only for the two paired pending types and is
                // hidden for every other type.
                if (selectedTemplate.pendingType == PENDING_TYPE.BUY_SELL_LIMIT ||
                    selectedTemplate.pendingType == PENDING_TYPE.BUY_SELL_STOP)
                {
                    ocoLbl.Visible = true;
                    ocoHeader.Visible = true;
                }
                else
                {
                    ocoLbl.Visible = false;
                    ocoHeader.Visible = false;
                }
                // These values use default formatting, not the culture from GlobalSettings.
                tsStartLbl.Text = selectedTemplate.tsStart.ToString() + " pips in profit";
                tsStopLbl.Text = selectedTemplate.tsStop.ToString() + " pips";
                beAtLbl.Text = selectedTemplate.beAt.ToString() + " pips in profit";
                beToLbl.Text = selectedTemplate.beTo.ToString() + " pips of profit";
            }
            else
            {
                nameLbl.Text = "No templates";
                sizeLbl.Text = "";
                slLbl.Text = "";
                tpLbl.Text = "";
                commentLbl.Text = "";
                pendingTypeLbl.Text = "";
                distanceLbl.Text = "";
                ocoLbl.Text = "";
                tsStartLbl.Text = "";
                tsStopLbl.Text = "";
                beAtLbl.Text = "";
                beToLbl.Text = "";
            }
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            if (templatesList.SelectedIndex >= 0)
            {
                // The removal is saved right away, and the rebuilt list selects the first
                // remaining template.
                GlobalSettings.Instance.RemoveOrderTemplate((OrderTemplate)templatesList.SelectedItem);
                GlobalSettings.Instance.SaveSettings();
                FillList();
            }
        }

        private void loadBtn_Click(object sender, EventArgs e)
        {
            if (templatesList.SelectedIndex >= 0)
            {
                // The template is stored before Close so that it is already set when the caller
                // reads it.
                templateToApply = (OrderTemplate)templatesList.SelectedItem;
                Close();
            }
        }
    }
}
