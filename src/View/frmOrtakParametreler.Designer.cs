namespace QuasaLix.View
{
    partial class frmOrtakParametreler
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrtakParametreler));
            this.pgcOrtakParameters = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tePassword = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lueKullaniciAdi = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.cmbBarkodOdaklanma = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cmbKullanimSekli = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.PropertyDescriptionControl2 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.PanelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pgcOrtakParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueKullaniciAdi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBarkodOdaklanma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKullanimSekli)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).BeginInit();
            this.PanelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgcOrtakParameters
            // 
            this.pgcOrtakParameters.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit1)});
            this.pgcOrtakParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgcOrtakParameters.Location = new System.Drawing.Point(0, 0);
            this.pgcOrtakParameters.Name = "pgcOrtakParameters";
            this.pgcOrtakParameters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tePassword,
            this.lueKullaniciAdi,
            this.repositoryItemCheckEdit1,
            this.cmbBarkodOdaklanma,
            this.cmbKullanimSekli});
            this.pgcOrtakParameters.Size = new System.Drawing.Size(666, 347);
            this.pgcOrtakParameters.TabIndex = 12;
            this.pgcOrtakParameters.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerBar;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // tePassword
            // 
            this.tePassword.AutoHeight = false;
            this.tePassword.Name = "tePassword";
            this.tePassword.PasswordChar = '*';
            // 
            // lueKullaniciAdi
            // 
            this.lueKullaniciAdi.AutoHeight = false;
            this.lueKullaniciAdi.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueKullaniciAdi.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("USERNAME", "Kullancı Adı")});
            this.lueKullaniciAdi.Name = "lueKullaniciAdi";
            // 
            // cmbBarkodOdaklanma
            // 
            this.cmbBarkodOdaklanma.AutoHeight = false;
            this.cmbBarkodOdaklanma.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBarkodOdaklanma.Items.AddRange(new object[] {
            "Barkod",
            "Miktar"});
            this.cmbBarkodOdaklanma.Name = "cmbBarkodOdaklanma";
            this.cmbBarkodOdaklanma.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cmbKullanimSekli
            // 
            this.cmbKullanimSekli.AutoHeight = false;
            this.cmbKullanimSekli.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbKullanimSekli.Items.AddRange(new object[] {
            "El Terminali",
            "Masaüstü"});
            this.cmbKullanimSekli.Name = "cmbKullanimSekli";
            this.cmbKullanimSekli.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Location = new System.Drawing.Point(514, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Kaydet [F2]";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // PropertyDescriptionControl2
            // 
            this.PropertyDescriptionControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PropertyDescriptionControl2.Location = new System.Drawing.Point(0, 347);
            this.PropertyDescriptionControl2.Name = "PropertyDescriptionControl2";
            this.PropertyDescriptionControl2.PropertyGrid = this.pgcOrtakParameters;
            this.PropertyDescriptionControl2.Size = new System.Drawing.Size(666, 59);
            this.PropertyDescriptionControl2.TabIndex = 11;
            this.PropertyDescriptionControl2.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(589, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Vazgeç [F3]";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // PanelControl1
            // 
            this.PanelControl1.Controls.Add(this.btnSave);
            this.PanelControl1.Controls.Add(this.btnClose);
            this.PanelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelControl1.Location = new System.Drawing.Point(0, 406);
            this.PanelControl1.Name = "PanelControl1";
            this.PanelControl1.Size = new System.Drawing.Size(666, 34);
            this.PanelControl1.TabIndex = 13;
            // 
            // frmOrtakParametreler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 440);
            this.Controls.Add(this.pgcOrtakParameters);
            this.Controls.Add(this.PropertyDescriptionControl2);
            this.Controls.Add(this.PanelControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmOrtakParametreler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ortak Parametreler";
            this.Load += new System.EventHandler(this.frmOrtakParametreler_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOrtakParametreler_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pgcOrtakParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueKullaniciAdi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBarkodOdaklanma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbKullanimSekli)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).EndInit();
            this.PanelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        internal DevExpress.XtraVerticalGrid.PropertyGridControl pgcOrtakParameters;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit tePassword;
        internal DevExpress.XtraEditors.SimpleButton btnSave;
        internal DevExpress.XtraVerticalGrid.PropertyDescriptionControl PropertyDescriptionControl2;
        internal DevExpress.XtraEditors.SimpleButton btnClose;
        internal DevExpress.XtraEditors.PanelControl PanelControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lueKullaniciAdi;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbBarkodOdaklanma;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbKullanimSekli;
    }
}
