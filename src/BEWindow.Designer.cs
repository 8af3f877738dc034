using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class BEWindow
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
        atBox = new NumericUpDown();
        label2 = new Label();
        moveToBox = new NumericUpDown();
        cancelBtn = new Button();
        removeBtn = new Button();
        okBtn = new Button();
        ((System.ComponentModel.ISupportInitialize)atBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)moveToBox).BeginInit();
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
        label1.Text = "Move SL when profit reaches (pips):";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        label1.Name = "label1";
        // 
        // atBox
        // 
        atBox.Location = new Point(250, 42);
        atBox.Size = new Size(90, 20);
        atBox.TabIndex = 0;
        atBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
        atBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        atBox.Value = new decimal(new int[] { 20, 0, 0, 0 });
        atBox.Name = "atBox";
        // 
        // label2
        // 
        label2.Location = new Point(12, 72);
        label2.Size = new Size(230, 20);
        label2.TabIndex = 12;
        label2.Text = "Move SL to (pips from open price):";
        label2.TextAlign = ContentAlignment.MiddleLeft;
        label2.Name = "label2";
        // 
        // moveToBox
        // 
        moveToBox.Location = new Point(250, 72);
        moveToBox.Size = new Size(90, 20);
        moveToBox.TabIndex = 1;
        moveToBox.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
        moveToBox.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        moveToBox.Value = new decimal(new int[] { 2, 0, 0, 0 });
        moveToBox.Name = "moveToBox";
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
        // BEWindow
        // 
        AcceptButton = okBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(364, 150);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(atBox);
        Controls.Add(label2);
        Controls.Add(moveToBox);
        Controls.Add(cancelBtn);
        Controls.Add(removeBtn);
        Controls.Add(okBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "BEWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Automatic Break-Even";
        ((System.ComponentModel.ISupportInitialize)atBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)moveToBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private NumericUpDown atBox;
    private Label label2;
    private NumericUpDown moveToBox;
    private Button cancelBtn;
    private Button removeBtn;
    private Button okBtn;
}
