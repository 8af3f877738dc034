using System.Drawing;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

partial class CommentWindow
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
        commentBox = new TextBox();
        okBtn = new Button();
        cancelBtn = new Button();
        SuspendLayout();
        // 
        // orderLbl
        // 
        orderLbl.ForeColor = Color.DarkGreen;
        orderLbl.Location = new Point(12, 9);
        orderLbl.Name = "orderLbl";
        orderLbl.Size = new Size(310, 23);
        orderLbl.TabIndex = 3;
        orderLbl.Text = "-";
        orderLbl.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(12, 41);
        label1.Name = "label1";
        label1.Size = new Size(54, 13);
        label1.TabIndex = 4;
        label1.Text = "Comment:";
        // 
        // commentBox
        // 
        commentBox.Location = new Point(15, 60);
        commentBox.Name = "commentBox";
        commentBox.Size = new Size(307, 20);
        commentBox.TabIndex = 0;
        // 
        // okBtn
        // 
        okBtn.Location = new Point(217, 95);
        okBtn.Name = "okBtn";
        okBtn.Size = new Size(105, 29);
        okBtn.TabIndex = 1;
        okBtn.Text = "OK";
        okBtn.UseVisualStyleBackColor = true;
        okBtn.Click += okBtn_Click;
        // 
        // cancelBtn
        // 
        cancelBtn.Location = new Point(15, 95);
        cancelBtn.Name = "cancelBtn";
        cancelBtn.Size = new Size(105, 29);
        cancelBtn.TabIndex = 2;
        cancelBtn.Text = "Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        cancelBtn.Click += cancelBtn_Click;
        // 
        // CommentWindow
        // 
        AcceptButton = okBtn;
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cancelBtn;
        ClientSize = new Size(334, 136);
        Controls.Add(orderLbl);
        Controls.Add(label1);
        Controls.Add(commentBox);
        Controls.Add(okBtn);
        Controls.Add(cancelBtn);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "CommentWindow";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Comment";
        ResumeLayout(false);
        PerformLayout();
    }

    private Label orderLbl;
    private Label label1;
    private TextBox commentBox;
    private Button okBtn;
    private Button cancelBtn;
}
