using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class PartialCloseWindow
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        orderLbl = new Label();
        label1 = new Label();
        lotsBox = new NumericUpDown();
        cancelBtn = new Button();
        closeBtn = new Button();
        ((System.ComponentModel.ISupportInitialize)lotsBox).BeginInit();
        SuspendLayout();
        // 
        // orderLbl
        // 
        orderLbl.ForeColor = Color.DarkGreen;
        orderLbl.Location = new Point(12, 9);
        orderLbl.Size = new Size(340, 23);
        orderLbl.TabIndex = 10;
        orderLbl.Text = "-";
        orderLbl.TextAlign = ContentAlignment.MiddleCenter;
        orderLbl.Name = "orderLbl";
        // 
        // label1
        // 
        label1.Location = new Point(12, 42);
        label1.Size = new Size(230, 20);
        label1.TabIndex = 11;
        label1.Text = "Size to close (lots):";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        label1.Name = "label1";
        // 
        // lotsBox
        // 
        lotsBox.Location = new Point(250, 42);
        lotsBox.Size = new Size(90, 20);
        lotsBox.TabIndex = 0;
        lotsBox.DecimalPlaces = 2;
        lotsBox.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
        lotsBox.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
        lotsBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        lotsBox.Value = new decimal(new int[] { 1, 0, 0, 131072 });
        lotsBox.Name = "lotsBox";
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(12, 109);
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 2;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        cancelBtn.Click += cancelBtn_Click;
        cancelBtn.Name = "cancelBtn";
        // 
        // closeBtn
        // 
        closeBtn.Location = new Point(247, 109);
        closeBtn.Size = new Size(105, 29);
        closeBtn.TabIndex = 1;
        closeBtn.Text = "Close";
        closeBtn.UseVisualStyleBackColor = true;
        closeBtn.Click += closeBtn_Click;
        closeBtn.Name = "closeBtn";
        // 
        // PartialCloseWindow
        // 
        AcceptButton = closeBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(364, 150);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(lotsBox);
        Controls.Add(cancelBtn);
        Controls.Add(closeBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "PartialCloseWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Close Partially";
        ((System.ComponentModel.ISupportInitialize)lotsBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private NumericUpDown lotsBox;
    private Button cancelBtn;
    private Button closeBtn;
}
