namespace ForexSimulatorMT5
{
    partial class LoginWindow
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
            infoLbl = new Label();
            emailLbl = new Label();
            emailTxt = new TextBox();
            codeLbl = new Label();
            codeTxt = new TextBox();
            saveCredentialsChk = new CheckBox();
            hideCodeChk = new CheckBox();
            activateBtn = new Button();
            demoBtn = new Button();
            exitBtn = new Button();
            SuspendLayout();
            // 
            // infoLbl
            // 
            infoLbl.Location = new Point(13, 9);
            infoLbl.Margin = new Padding(4, 0, 4, 0);
            infoLbl.Name = "infoLbl";
            infoLbl.Size = new Size(392, 40);
            infoLbl.TabIndex = 0;
            infoLbl.Text = "Enter the e-mail and activation code of your licence, or try the simulator in demo mode.";
            infoLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // emailLbl
            // 
            emailLbl.Location = new Point(13, 62);
            emailLbl.Margin = new Padding(4, 0, 4, 0);
            emailLbl.Name = "emailLbl";
            emailLbl.Size = new Size(120, 23);
            emailLbl.TabIndex = 1;
            emailLbl.Text = "E-mail:";
            emailLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // emailTxt
            // 
            emailTxt.Location = new Point(141, 62);
            emailTxt.Margin = new Padding(4, 3, 4, 3);
            emailTxt.Name = "emailTxt";
            emailTxt.Size = new Size(264, 23);
            emailTxt.TabIndex = 2;
            // 
            // codeLbl
            // 
            codeLbl.Location = new Point(13, 96);
            codeLbl.Margin = new Padding(4, 0, 4, 0);
            codeLbl.Name = "codeLbl";
            codeLbl.Size = new Size(120, 23);
            codeLbl.TabIndex = 3;
            codeLbl.Text = "Activation code:";
            codeLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // codeTxt
            // 
            codeTxt.Location = new Point(141, 96);
            codeTxt.Margin = new Padding(4, 3, 4, 3);
            codeTxt.Name = "codeTxt";
            codeTxt.Size = new Size(264, 23);
            codeTxt.TabIndex = 4;
            // 
            // saveCredentialsChk
            // 
            saveCredentialsChk.Location = new Point(141, 129);
            saveCredentialsChk.Margin = new Padding(4, 3, 4, 3);
            saveCredentialsChk.Name = "saveCredentialsChk";
            saveCredentialsChk.Size = new Size(264, 23);
            saveCredentialsChk.TabIndex = 5;
            saveCredentialsChk.Text = "Remember e-mail and code";
            saveCredentialsChk.UseVisualStyleBackColor = true;
            // 
            // hideCodeChk
            // 
            hideCodeChk.Location = new Point(141, 156);
            hideCodeChk.Margin = new Padding(4, 3, 4, 3);
            hideCodeChk.Name = "hideCodeChk";
            hideCodeChk.Size = new Size(264, 23);
            hideCodeChk.TabIndex = 6;
            hideCodeChk.Text = "Hide code";
            hideCodeChk.UseVisualStyleBackColor = true;
            hideCodeChk.CheckedChanged += hideCodeChk_CheckedChanged;
            // 
            // activateBtn
            // 
            activateBtn.Location = new Point(13, 196);
            activateBtn.Margin = new Padding(6);
            activateBtn.Name = "activateBtn";
            activateBtn.Size = new Size(124, 40);
            activateBtn.TabIndex = 7;
            activateBtn.Text = "Activate";
            activateBtn.UseVisualStyleBackColor = true;
            activateBtn.Click += activateBtn_Click;
            // 
            // demoBtn
            // 
            demoBtn.Location = new Point(147, 196);
            demoBtn.Margin = new Padding(6);
            demoBtn.Name = "demoBtn";
            demoBtn.Size = new Size(124, 40);
            demoBtn.TabIndex = 8;
            demoBtn.Text = "Demo";
            demoBtn.UseVisualStyleBackColor = true;
            demoBtn.Click += demoBtn_Click;
            // 
            // exitBtn
            // 
            exitBtn.Location = new Point(281, 196);
            exitBtn.Margin = new Padding(6);
            exitBtn.Name = "exitBtn";
            exitBtn.Size = new Size(124, 40);
            exitBtn.TabIndex = 9;
            exitBtn.Text = "Exit";
            exitBtn.UseVisualStyleBackColor = true;
            exitBtn.Click += exitBtn_Click;
            // 
            // LoginWindow
            // 
            AcceptButton = activateBtn;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(418, 251);
            ControlBox = false;
            Controls.Add(infoLbl);
            Controls.Add(emailLbl);
            Controls.Add(emailTxt);
            Controls.Add(codeLbl);
            Controls.Add(codeTxt);
            Controls.Add(saveCredentialsChk);
            Controls.Add(hideCodeChk);
            Controls.Add(activateBtn);
            Controls.Add(demoBtn);
            Controls.Add(exitBtn);
            Margin = new Padding(5);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Simulator";
            FormClosed += LoginWindow_FormClosed;
            Load += LoginWindow_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        private Label infoLbl;
        private Label emailLbl;
        private TextBox emailTxt;
        private Label codeLbl;
        private TextBox codeTxt;
        private CheckBox saveCredentialsChk;
        private CheckBox hideCodeChk;
        private Button activateBtn;
        private Button demoBtn;
        private Button exitBtn;
    }
}
