namespace QuasaLix.View
{
    public class frmSplash : global::DevExpress.XtraEditors.XtraForm
    {
        public frmSplash(QuasaLix.Controller.clsMain newMain)
        {
            this.InitializeComponent();
            this.cMain = newMain;
        }

        private void frmSplash_Shown(object sender, global::System.EventArgs e)
        {
            global::System.Windows.Forms.Application.DoEvents();
            global::System.Threading.Thread.Sleep(1000);
            if(this.cMain.Init(this.lblBilgi))
            {
                this.DialogResult = global::System.Windows.Forms.DialogResult.OK;
                global::System.Threading.Thread.Sleep(750);
                this.Close();
                return;
            }
            this.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void Dispose(global::System.Boolean disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new global::DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new global::DevExpress.XtraEditors.LabelControl();
            this.lblBilgi = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            this.labelControl1.Appearance.Font = new global::System.Drawing.Font("Tahoma",17F,global::System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = global::System.Drawing.Color.DimGray;
            this.labelControl1.Location = new global::System.Drawing.Point(181,12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new global::System.Drawing.Size(204,28);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "MidaVik ERP ETU";
            this.labelControl2.Appearance.Font = new global::System.Drawing.Font("Tahoma",17F,global::System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = global::System.Drawing.Color.DimGray;
            this.labelControl2.Location = new global::System.Drawing.Point(226,46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new global::System.Drawing.Size(199,28);
            this.labelControl2.TabIndex = 17;
            this.labelControl2.Text = "Sistem İşletmeni";
            this.lblBilgi.BackColor = global::System.Drawing.Color.Transparent;
            this.lblBilgi.Font = new global::System.Drawing.Font("Tahoma",8.25F);
            this.lblBilgi.ForeColor = global::System.Drawing.Color.Red;
            this.lblBilgi.Location = new global::System.Drawing.Point(191,266);
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Size = new global::System.Drawing.Size(247,18);
            this.lblBilgi.TabIndex = 16;
            this.lblBilgi.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayoutStore = global::System.Windows.Forms.ImageLayout.Center;
            this.BackgroundImageStore = global::QuasaLix.Properties.Resources.MidaVik;
            this.ClientSize = new global::System.Drawing.Size(437,284);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lblBilgi);
            this.DoubleBuffered = true;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lütfen Bekleyiniz...";
            this.Shown += new global::System.EventHandler(this.frmSplash_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private global::QuasaLix.Controller.clsMain cMain;
        private global::System.ComponentModel.IContainer components;
        private global::DevExpress.XtraEditors.LabelControl labelControl1;
        private global::DevExpress.XtraEditors.LabelControl labelControl2;
        private global::System.Windows.Forms.Label lblBilgi;
    }
}
