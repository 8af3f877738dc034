using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class ModifyWindow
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
        apInfoLbl = new Label();
        slInfoLbl = new Label();
        tpInfoLbl = new Label();
        errorLbl = new Label();
        cancelBtn = new Button();
        acceptBtn = new Button();
        timer1 = new System.Windows.Forms.Timer(components);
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
        label1.Text = "(Move lines on chart to modify this order)";
        label1.TextAlign = ContentAlignment.MiddleCenter;
        label1.Name = "label1";
        // 
        // apInfoLbl
        // 
        apInfoLbl.Location = new Point(12, 60);
        apInfoLbl.Size = new Size(340, 20);
        apInfoLbl.TabIndex = 12;
        apInfoLbl.Text = "-";
        apInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        apInfoLbl.Name = "apInfoLbl";
        // 
        // slInfoLbl
        // 
        slInfoLbl.Location = new Point(12, 85);
        slInfoLbl.Size = new Size(340, 20);
        slInfoLbl.TabIndex = 13;
        slInfoLbl.Text = "-";
        slInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        slInfoLbl.Name = "slInfoLbl";
        // 
        // tpInfoLbl
        // 
        tpInfoLbl.Location = new Point(12, 110);
        tpInfoLbl.Size = new Size(340, 20);
        tpInfoLbl.TabIndex = 14;
        tpInfoLbl.Text = "-";
        tpInfoLbl.TextAlign = ContentAlignment.MiddleLeft;
        tpInfoLbl.Name = "tpInfoLbl";
        // 
        // errorLbl
        // 
        errorLbl.Location = new Point(12, 135);
        errorLbl.Size = new Size(340, 30);
        errorLbl.TabIndex = 15;
        errorLbl.Text = "";
        errorLbl.TextAlign = ContentAlignment.MiddleLeft;
        errorLbl.ForeColor = Color.Red;
        errorLbl.Name = "errorLbl";
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(12, 169);
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 1;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        cancelBtn.Click += cancelBtn_Click;
        cancelBtn.Name = "cancelBtn";
        // 
        // acceptBtn
        // 
        acceptBtn.Location = new Point(247, 169);
        acceptBtn.Size = new Size(105, 29);
        acceptBtn.TabIndex = 0;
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
        // ModifyWindow
        // 
        AcceptButton = acceptBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(364, 210);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(apInfoLbl);
        Controls.Add(slInfoLbl);
        Controls.Add(tpInfoLbl);
        Controls.Add(errorLbl);
        Controls.Add(cancelBtn);
        Controls.Add(acceptBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ModifyWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Modify";
        FormClosing += ModifyWindow_FormClosing;
        Load += ModifyWindow_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private Label apInfoLbl;
    private Label slInfoLbl;
    private Label tpInfoLbl;
    private Label errorLbl;
    private Button cancelBtn;
    private Button acceptBtn;
    private System.Windows.Forms.Timer timer1;
}
