namespace ForexSimulatorMT5
{
    partial class StartingWindow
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
            newSimBtn = new Button();
            loadSimBtn = new Button();
            dataCenterBtn = new Button();
            statusLbl = new Label();
            loadSimDialog = new OpenFileDialog();
            timer = new System.Windows.Forms.Timer(components);
            updateLbl = new LinkLabel();
            activationsLbl = new Label();
            panel1 = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            exitBtn = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // newSimBtn
            // 
            newSimBtn.Location = new Point(29, 93);
            newSimBtn.Margin = new Padding(6);
            newSimBtn.Name = "newSimBtn";
            newSimBtn.Size = new Size(275, 40);
            newSimBtn.TabIndex = 0;
            newSimBtn.Text = "New simulation";
            newSimBtn.UseVisualStyleBackColor = true;
            newSimBtn.Click += newSimBtn_Click;
            // 
            // loadSimBtn
            // 
            loadSimBtn.AutoEllipsis = true;
            loadSimBtn.Location = new Point(29, 145);
            loadSimBtn.Margin = new Padding(6);
            loadSimBtn.Name = "loadSimBtn";
            loadSimBtn.Size = new Size(275, 40);
            loadSimBtn.TabIndex = 1;
            loadSimBtn.Text = "Load simulation";
            loadSimBtn.UseVisualStyleBackColor = true;
            loadSimBtn.Click += loadSimBtn_Click;
            // 
            // dataCenterBtn
            // 
            dataCenterBtn.AutoEllipsis = true;
            dataCenterBtn.Location = new Point(29, 197);
            dataCenterBtn.Margin = new Padding(6);
            dataCenterBtn.Name = "dataCenterBtn";
            dataCenterBtn.Size = new Size(275, 40);
            dataCenterBtn.TabIndex = 2;
            dataCenterBtn.Text = "Data Center";
            dataCenterBtn.UseVisualStyleBackColor = true;
            dataCenterBtn.Click += dataCenterBtn_Click;
            // 
            // statusLbl
            // 
            statusLbl.AutoEllipsis = true;
            statusLbl.Dock = DockStyle.Fill;
            statusLbl.ForeColor = Color.DarkRed;
            statusLbl.Location = new Point(0, 0);
            statusLbl.Margin = new Padding(4, 0, 4, 0);
            statusLbl.Name = "statusLbl";
            statusLbl.Size = new Size(309, 36);
            statusLbl.TabIndex = 0;
            statusLbl.Text = "Connecting to MT4...";
            statusLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // loadSimDialog
            // 
            loadSimDialog.AddExtension = false;
            loadSimDialog.DefaultExt = "sim";
            loadSimDialog.Filter = "Simulation files|*.sim";
            loadSimDialog.Title = "Load simulation";
            // 
            // timer
            // 
            timer.Interval = 500;
            timer.Tick += timer_Tick;
            // 
            // updateLbl
            // 
            updateLbl.AutoEllipsis = true;
            updateLbl.Dock = DockStyle.Fill;
            updateLbl.Location = new Point(0, 0);
            updateLbl.Margin = new Padding(6);
            updateLbl.Name = "updateLbl";
            updateLbl.Size = new Size(309, 34);
            updateLbl.TabIndex = 0;
            updateLbl.TabStop = true;
            updateLbl.Text = "New version available";
            updateLbl.TextAlign = ContentAlignment.MiddleCenter;
            updateLbl.LinkClicked += updateLbl_LinkClicked;
            // 
            // activationsLbl
            // 
            activationsLbl.AutoEllipsis = true;
            activationsLbl.Dock = DockStyle.Fill;
            activationsLbl.ForeColor = Color.Black;
            activationsLbl.Location = new Point(0, 0);
            activationsLbl.Margin = new Padding(6);
            activationsLbl.Name = "activationsLbl";
            activationsLbl.Size = new Size(309, 30);
            activationsLbl.TabIndex = 0;
            activationsLbl.Text = "Used activations: 0 / 2";
            activationsLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            panel1.Controls.Add(activationsLbl);
            panel1.Location = new Point(13, 42);
            panel1.Margin = new Padding(4, 3, 4, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(309, 30);
            panel1.TabIndex = 7;
            // 
            // panel2
            // 
            panel2.Controls.Add(statusLbl);
            panel2.Location = new Point(13, 5);
            panel2.Margin = new Padding(4, 3, 4, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(309, 36);
            panel2.TabIndex = 8;
            // 
            // panel3
            // 
            panel3.Controls.Add(updateLbl);
            panel3.Location = new Point(13, 331);
            panel3.Margin = new Padding(4, 3, 4, 3);
            panel3.Name = "panel3";
            panel3.Size = new Size(309, 34);
            panel3.TabIndex = 9;
            // 
            // exitBtn
            // 
            exitBtn.AutoEllipsis = true;
            exitBtn.Location = new Point(29, 279);
            exitBtn.Margin = new Padding(6);
            exitBtn.Name = "exitBtn";
            exitBtn.Size = new Size(275, 40);
            exitBtn.TabIndex = 3;
            exitBtn.Text = "Exit";
            exitBtn.UseVisualStyleBackColor = true;
            exitBtn.Click += exitBtn_Click;
            // 
            // StartingWindow
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(337, 377);
            Controls.Add(exitBtn);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(newSimBtn);
            Controls.Add(dataCenterBtn);
            Controls.Add(loadSimBtn);
            Margin = new Padding(5);
            MaximizeBox = false;
            Name = "StartingWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Forex Simulator";
            FormClosing += StartingWindow_FormClosing;
            FormClosed += StartingWindow_FormClosed;
            Load += StartingWindow_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }

        private Button newSimBtn;
        private Button loadSimBtn;
        private Button dataCenterBtn;
        private Label statusLbl;
        private OpenFileDialog loadSimDialog;
        private System.Windows.Forms.Timer timer;
        private LinkLabel updateLbl;
        private Label activationsLbl;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Button exitBtn;
    }
}
