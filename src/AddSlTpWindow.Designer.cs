using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class AddSlTpWindow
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
        components = new System.ComponentModel.Container();
        orderLbl = new Label();
        label1 = new Label();
        priceLbl = new Label();
        priceBox = new NumericUpDown();
        infoLbl = new Label();
        cancelBtn = new Button();
        acceptBtn = new Button();
        timer1 = new System.Windows.Forms.Timer(components);
        ((System.ComponentModel.ISupportInitialize)priceBox).BeginInit();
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
        label1.Location = new Point(12, 32);
        label1.Size = new Size(340, 20);
        label1.TabIndex = 11;
        label1.Text = "(Move the line on the chart or type the price)";
        label1.TextAlign = ContentAlignment.MiddleCenter;
        label1.Name = "label1";
        // 
        // priceLbl
        // 
        priceLbl.Location = new Point(12, 62);
        priceLbl.Size = new Size(100, 20);
        priceLbl.TabIndex = 12;
        priceLbl.Text = "Stop Loss:";
        priceLbl.TextAlign = ContentAlignment.MiddleLeft;
        priceLbl.Name = "priceLbl";
        // 
        // priceBox
        // 
        priceBox.Location = new Point(120, 62);
        priceBox.Size = new Size(110, 20);
        priceBox.TabIndex = 0;
        priceBox.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        priceBox.ValueChanged += priceBox_ValueChanged;
        priceBox.Name = "priceBox";
        // 
        // infoLbl
        // 
        infoLbl.Location = new Point(12, 92);
        infoLbl.Size = new Size(340, 20);
        infoLbl.TabIndex = 13;
        infoLbl.Text = "-";
        infoLbl.TextAlign = ContentAlignment.MiddleLeft;
        infoLbl.Name = "infoLbl";
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(12, 129);
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 2;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        cancelBtn.Click += cancelBtn_Click;
        cancelBtn.Name = "cancelBtn";
        // 
        // acceptBtn
        // 
        acceptBtn.Location = new Point(247, 129);
        acceptBtn.Size = new Size(105, 29);
        acceptBtn.TabIndex = 1;
        acceptBtn.Text = "Accept";
        acceptBtn.UseVisualStyleBackColor = true;
        acceptBtn.Click += acceptBtn_Click;
        acceptBtn.Name = "acceptBtn";
        // 
        // timer1
        // 
        timer1.Interval = 50;
        timer1.Tick += timer1_Tick;
        // 
        // AddSlTpWindow
        // 
        AcceptButton = acceptBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(364, 170);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(priceLbl);
        Controls.Add(priceBox);
        Controls.Add(infoLbl);
        Controls.Add(cancelBtn);
        Controls.Add(acceptBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AddSlTpWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Add Stop Loss";
        FormClosing += AddSlTpWindow_FormClosing;
        Load += AddSlTpWindow_Load;
        ((System.ComponentModel.ISupportInitialize)priceBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private Label priceLbl;
    private NumericUpDown priceBox;
    private Label infoLbl;
    private Button cancelBtn;
    private Button acceptBtn;
    private System.Windows.Forms.Timer timer1;
}
