using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ForexSimulatorMT5;

partial class VisualOrderWindow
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
        riskLbl = new Label();
        rewardLbl = new Label();
        label3 = new Label();
        label2 = new Label();
        label1 = new Label();
        tpBox = new CheckBox();
        slBox = new CheckBox();
        tpInfoLbl = new Label();
        slInfoLbl = new Label();
        apInfoLbl = new Label();
        cancelBtn = new Button();
        acceptBtn = new Button();
        orderLbl = new Label();
        timer1 = new Timer(components);
        SuspendLayout();
        // 
        // riskLbl
        // 
        riskLbl.AutoSize = true;
        riskLbl.Location = new Point(145, 217);
        riskLbl.Margin = new Padding(4, 0, 4, 0);
        riskLbl.Name = "riskLbl";
        riskLbl.Size = new Size(10, 13);
        riskLbl.TabIndex = 19;
        riskLbl.Text = "-";
        riskLbl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // rewardLbl
        // 
        rewardLbl.AutoSize = true;
        rewardLbl.Location = new Point(145, 190);
        rewardLbl.Margin = new Padding(4, 0, 4, 0);
        rewardLbl.Name = "rewardLbl";
        rewardLbl.Size = new Size(10, 13);
        rewardLbl.TabIndex = 18;
        rewardLbl.Text = "-";
        rewardLbl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // label3
        // 
        label3.Location = new Point(24, 217);
        label3.Margin = new Padding(4, 0, 4, 0);
        label3.Name = "label3";
        label3.Size = new Size(119, 21);
        label3.TabIndex = 17;
        label3.Text = "Risk-to-Reward:";
        label3.TextAlign = ContentAlignment.TopRight;
        // 
        // label2
        // 
        label2.Location = new Point(24, 190);
        label2.Margin = new Padding(4, 0, 4, 0);
        label2.Name = "label2";
        label2.Size = new Size(119, 21);
        label2.TabIndex = 16;
        label2.Text = "Reward-to-Risk:";
        label2.TextAlign = ContentAlignment.TopRight;
        // 
        // label1
        // 
        label1.Location = new Point(21, 37);
        label1.Margin = new Padding(4, 0, 4, 0);
        label1.Name = "label1";
        label1.Size = new Size(348, 27);
        label1.TabIndex = 15;
        label1.Text = "(Move lines on chart to set this order)";
        label1.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // tpBox
        // 
        tpBox.AutoSize = true;
        tpBox.Location = new Point(28, 148);
        tpBox.Margin = new Padding(4, 3, 4, 3);
        tpBox.Name = "tpBox";
        tpBox.Size = new Size(43, 17);
        tpBox.TabIndex = 1;
        tpBox.Text = "TP:";
        tpBox.UseVisualStyleBackColor = true;
        tpBox.CheckedChanged += tpBox_CheckedChanged;
        // 
        // slBox
        // 
        slBox.AutoSize = true;
        slBox.Location = new Point(28, 117);
        slBox.Margin = new Padding(4, 3, 4, 3);
        slBox.Name = "slBox";
        slBox.Size = new Size(42, 17);
        slBox.TabIndex = 0;
        slBox.Text = "SL:";
        slBox.UseVisualStyleBackColor = true;
        slBox.CheckedChanged += slBox_CheckedChanged;
        // 
        // tpInfoLbl
        // 
        tpInfoLbl.AutoSize = true;
        tpInfoLbl.Location = new Point(84, 149);
        tpInfoLbl.Margin = new Padding(4, 0, 4, 0);
        tpInfoLbl.Name = "tpInfoLbl";
        tpInfoLbl.Size = new Size(10, 13);
        tpInfoLbl.TabIndex = 12;
        tpInfoLbl.Text = "-";
        tpInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // slInfoLbl
        // 
        slInfoLbl.AutoSize = true;
        slInfoLbl.Location = new Point(84, 118);
        slInfoLbl.Margin = new Padding(4, 0, 4, 0);
        slInfoLbl.Name = "slInfoLbl";
        slInfoLbl.Size = new Size(10, 13);
        slInfoLbl.TabIndex = 11;
        slInfoLbl.Text = "-";
        slInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // apInfoLbl
        // 
        apInfoLbl.Location = new Point(28, 78);
        apInfoLbl.Margin = new Padding(4, 0, 4, 0);
        apInfoLbl.Name = "apInfoLbl";
        apInfoLbl.Size = new Size(348, 27);
        apInfoLbl.TabIndex = 10;
        apInfoLbl.Text = "-";
        apInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(21, 273);
        cancelBtn.Margin = new Padding(4, 3, 4, 3);
        cancelBtn.Name = "cancelBtn";
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 2;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = false;
        cancelBtn.Click += cancelBtn_Click;
        // 
        // acceptBtn
        // 
        acceptBtn.Location = new Point(264, 273);
        acceptBtn.Margin = new Padding(4, 3, 4, 3);
        acceptBtn.Name = "acceptBtn";
        acceptBtn.Size = new Size(105, 29);
        acceptBtn.TabIndex = 3;
        acceptBtn.Text = "Accept";
        acceptBtn.UseVisualStyleBackColor = false;
        acceptBtn.Click += acceptBtn_Click;
        // 
        // orderLbl
        // 
        orderLbl.ForeColor = Color.DarkGreen;
        orderLbl.Location = new Point(24, 10);
        orderLbl.Margin = new Padding(4, 0, 4, 0);
        orderLbl.Name = "orderLbl";
        orderLbl.Size = new Size(351, 27);
        orderLbl.TabIndex = 7;
        orderLbl.Text = "-";
        orderLbl.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // timer1
        // 
        timer1.Interval = 50;
        timer1.Tick += timer1_Tick;
        // 
        // VisualOrderWindow
        // 
        AcceptButton = acceptBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(390, 316);
        Controls.Add(riskLbl);
        Controls.Add(rewardLbl);
        Controls.Add(label3);
        Controls.Add(label2);
        Controls.Add(label1);
        Controls.Add(tpBox);
        Controls.Add(slBox);
        Controls.Add(tpInfoLbl);
        Controls.Add(slInfoLbl);
        Controls.Add(apInfoLbl);
        Controls.Add(cancelBtn);
        Controls.Add(acceptBtn);
        Controls.Add(orderLbl);
        Margin = new Padding(5, 6, 5, 6);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "VisualOrderWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Visual Order";
        FormClosing += VisualOrderWindow_FormClosing;
        Load += VisualOrderWindow_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    private Label tpInfoLbl;
    private Label slInfoLbl;
    private Label apInfoLbl;
    private Button cancelBtn;
    private Button acceptBtn;
    private Label orderLbl;
    private CheckBox slBox;
    private CheckBox tpBox;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label rewardLbl;
    private Label riskLbl;
    private Timer timer1;
}
