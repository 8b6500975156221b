using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Shows the product, version, copyright, company and description of this assembly.
    /// </summary>
    public class AboutBox : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblCompany;
        private TextBox txtDescription;
        private Button btnOK;

        public AboutBox()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            // Each attribute read is null when that attribute is absent, which leaves its label
            // blank; a missing product makes the title "About ".
            string product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
            Text = "About " + product;
            lblProduct.Text = product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            lblCopyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            lblCompany.Text = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
            txtDescription.Text = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
        }

        private void InitializeComponent()
        {
            lblProduct = new Label();
            lblVersion = new Label();
            lblCopyright = new Label();
            lblCompany = new Label();
            txtDescription = new TextBox();
            btnOK = new Button();
            SuspendLayout();

            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(12, 12);
            lblProduct.Name = "lblProduct";

            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(12, 36);
            lblVersion.Name = "lblVersion";

            lblCopyright.AutoSize = true;
            lblCopyright.Location = new Point(12, 60);
            lblCopyright.Name = "lblCopyright";

            lblCompany.AutoSize = true;
            lblCompany.Location = new Point(12, 84);
            lblCompany.Name = "lblCompany";

            txtDescription.Location = new Point(12, 110);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.ReadOnly = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.Size = new Size(360, 80);
            txtDescription.TabStop = false;

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(297, 202);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            AcceptButton = btnOK;
            CancelButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 237);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(lblCopyright);
            Controls.Add(lblCompany);
            Controls.Add(txtDescription);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
