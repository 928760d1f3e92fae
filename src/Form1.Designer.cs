using System.Drawing;
using System.Windows.Forms;

namespace Kolotibablo
{
    partial class Form1
    {
        internal TextBox txtName;
        internal TextBox txtPassword;
        internal CheckBox chkProxy;
        internal TextBox txtProxyHost;
        internal NumericUpDown numProxyPort;
        internal Button btnAdd;
        internal ListView lvAccounts;
        internal Button btnStart;
        internal PictureBox picCaptcha;
        internal TextBox txtAnswer;
        internal Button btnSkip;
        internal Label lblInfo;
        internal TextBox txtNews;
        internal TextBox txtId;
        internal Button btnRegister;
        internal Label lblRegister;

        private void InitializeComponent()
        {
            this.txtName = new TextBox();
            this.txtPassword = new TextBox();
            this.chkProxy = new CheckBox();
            this.txtProxyHost = new TextBox();
            this.numProxyPort = new NumericUpDown();
            this.btnAdd = new Button();
            this.lvAccounts = new ListView();
            this.btnStart = new Button();
            this.picCaptcha = new PictureBox();
            this.txtAnswer = new TextBox();
            this.btnSkip = new Button();
            this.lblInfo = new Label();
            this.txtNews = new TextBox();
            this.txtId = new TextBox();
            this.btnRegister = new Button();
            this.lblRegister = new Label();
            this.SuspendLayout();

            this.Controls.Add(new Label { Text = "Name", Location = new Point(12, 12), AutoSize = true });
            this.txtName.Location = new Point(80, 9);
            this.txtName.Size = new Size(120, 20);

            this.Controls.Add(new Label { Text = "Password", Location = new Point(210, 12), AutoSize = true });
            this.txtPassword.Location = new Point(280, 9);
            this.txtPassword.Size = new Size(120, 20);
            this.txtPassword.UseSystemPasswordChar = true;

            this.chkProxy.Text = "Proxy";
            this.chkProxy.Location = new Point(12, 38);
            this.chkProxy.AutoSize = true;
            this.txtProxyHost.Location = new Point(80, 37);
            this.txtProxyHost.Size = new Size(120, 20);
            this.numProxyPort.Location = new Point(210, 37);
            this.numProxyPort.Size = new Size(80, 20);
            this.numProxyPort.Maximum = 65535;

            this.btnAdd.Text = "Add";
            this.btnAdd.Location = new Point(300, 35);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.lvAccounts.Location = new Point(12, 68);
            this.lvAccounts.Size = new Size(610, 120);
            this.lvAccounts.View = View.Details;
            this.lvAccounts.FullRowSelect = true;
            this.lvAccounts.Columns.Add("Name", 120);
            this.lvAccounts.Columns.Add("Proxy", 120);
            this.lvAccounts.Columns.Add("Status", 100);
            this.lvAccounts.Columns.Add("Time left", 80);
            this.lvAccounts.Columns.Add("Balance", 100);
            this.lvAccounts.Columns.Add("Solved", 80);

            this.btnStart.Text = Program.PlayBtnStartText;
            this.btnStart.Location = new Point(12, 198);
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);

            this.picCaptcha.Location = new Point(12, 232);
            this.picCaptcha.Size = new Size(300, 100);
            this.picCaptcha.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCaptcha.BorderStyle = BorderStyle.FixedSingle;

            this.txtAnswer.Location = new Point(12, 342);
            this.txtAnswer.Size = new Size(200, 20);
            this.txtAnswer.KeyDown += new KeyEventHandler(this.txtAnswer_KeyDown);

            this.btnSkip.Text = "Skip";
            this.btnSkip.Location = new Point(220, 340);
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);

            this.lblInfo.Location = new Point(12, 372);
            this.lblInfo.Size = new Size(610, 40);

            this.txtNews.Location = new Point(12, 418);
            this.txtNews.Size = new Size(610, 60);
            this.txtNews.Multiline = true;
            this.txtNews.ReadOnly = true;

            this.Controls.Add(new Label { Text = "Id", Location = new Point(12, 492), AutoSize = true });
            this.txtId.Location = new Point(80, 489);
            this.txtId.Size = new Size(120, 20);

            this.btnRegister.Text = "Register";
            this.btnRegister.Location = new Point(210, 487);
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);

            this.lblRegister.Location = new Point(300, 492);
            this.lblRegister.Size = new Size(320, 20);

            this.ClientSize = new Size(634, 521);
            this.Controls.AddRange(new Control[] { this.txtName, this.txtPassword, this.chkProxy, this.txtProxyHost, this.numProxyPort,
                this.btnAdd, this.lvAccounts, this.btnStart, this.picCaptcha, this.txtAnswer, this.btnSkip, this.lblInfo,
                this.txtNews, this.txtId, this.btnRegister, this.lblRegister });
            this.Text = "Captcha client";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
