using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class TSWindow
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
        stopBox = new NumericUpDown();
        label2 = new Label();
        startBox = new NumericUpDown();
        cancelBtn = new Button();
        removeBtn = new Button();
        okBtn = new Button();
        ((System.ComponentModel.ISupportInitialize)stopBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startBox).BeginInit();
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
        label1.Text = "Trailing stop (pips):";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        label1.Name = "label1";
        // 
        // stopBox
        // 
        stopBox.Location = new Point(250, 42);
        stopBox.Size = new Size(90, 20);
        stopBox.TabIndex = 0;
        stopBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        stopBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        stopBox.Value = new decimal(new int[] { 20, 0, 0, 0 });
        stopBox.Name = "stopBox";
        // 
        // label2
        // 
        label2.Location = new Point(12, 72);
        label2.Size = new Size(230, 20);
        label2.TabIndex = 12;
        label2.Text = "Start trailing at profit of (pips):";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        label2.Name = "label2";
        // 
        // startBox
        // 
        startBox.Location = new Point(250, 72);
        startBox.Size = new Size(90, 20);
        startBox.TabIndex = 1;
        startBox.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
        startBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        startBox.Value = new decimal(new int[] { 0, 0, 0, 0 });
        startBox.Name = "startBox";
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(12, 109);
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 4;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        cancelBtn.Click += cancelBtn_Click;
        cancelBtn.Name = "cancelBtn";
        // 
        // removeBtn
        // 
        removeBtn.Location = new Point(129, 109);
        removeBtn.Size = new Size(105, 29);
        removeBtn.TabIndex = 3;
        removeBtn.Text = "Remove";
        removeBtn.UseVisualStyleBackColor = true;
        removeBtn.Click += removeBtn_Click;
        removeBtn.Name = "removeBtn";
        // 
        // okBtn
        // 
        okBtn.Location = new Point(247, 109);
        okBtn.Size = new Size(105, 29);
        okBtn.TabIndex = 2;
        okBtn.Text = "OK";
        okBtn.UseVisualStyleBackColor = true;
        okBtn.Click += okBtn_Click;
        okBtn.Name = "okBtn";
        // 
        // TSWindow
        // 
        AcceptButton = okBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(364, 150);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(stopBox);
        Controls.Add(label2);
        Controls.Add(startBox);
        Controls.Add(cancelBtn);
        Controls.Add(removeBtn);
        Controls.Add(okBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "TSWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Trailing Stop";
        ((System.ComponentModel.ISupportInitialize)stopBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)startBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private NumericUpDown stopBox;
    private Label label2;
    private NumericUpDown startBox;
    private Button cancelBtn;
    private Button removeBtn;
    private Button okBtn;
}
