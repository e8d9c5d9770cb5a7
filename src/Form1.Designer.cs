namespace AXIcons
{
    partial class Form1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lstFileTypes;
        private System.Windows.Forms.ColumnHeader colExtension;
        private System.Windows.Forms.GroupBox grpFileTypes;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.GroupBox grpIcon;
        private System.Windows.Forms.PictureBox picCurrentIcon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstNewIcon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnIconApply;
        private System.Windows.Forms.Button btnApplyProposal;
        private System.Windows.Forms.ColumnHeader colMime;
        private System.Windows.Forms.TextBox txtIconPath;
        private System.Windows.Forms.ImageList imgLst;
        private System.Windows.Forms.TextBox txtIconCur;
        private System.Windows.Forms.Button btnInstallFileType;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.LinkLabel authorLink;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.lstFileTypes = new System.Windows.Forms.ListView();
            this.colExtension = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colMime = new System.Windows.Forms.ColumnHeader();
            this.grpFileTypes = new System.Windows.Forms.GroupBox();
            this.btnInstallFileType = new System.Windows.Forms.Button();
            this.btnApplyProposal = new System.Windows.Forms.Button();
            this.grpIcon = new System.Windows.Forms.GroupBox();
            this.txtIconCur = new System.Windows.Forms.TextBox();
            this.txtIconPath = new System.Windows.Forms.TextBox();
            this.btnIconApply = new System.Windows.Forms.Button();
            this.lstNewIcon = new System.Windows.Forms.ListView();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.picCurrentIcon = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.authorLink = new System.Windows.Forms.LinkLabel();
            this.grpFileTypes.SuspendLayout();
            this.grpIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lstFileTypes
            // 
            this.lstFileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFileTypes.CheckBoxes = true;
            this.lstFileTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colExtension,
            this.colDescription,
            this.colMime});
            this.lstFileTypes.HideSelection = false;
            this.lstFileTypes.Location = new System.Drawing.Point(6, 19);
            this.lstFileTypes.MultiSelect = false;
            this.lstFileTypes.Name = "lstFileTypes";
            this.lstFileTypes.Size = new System.Drawing.Size(394, 400);
            this.lstFileTypes.TabIndex = 0;
            this.lstFileTypes.UseCompatibleStateImageBehavior = false;
            this.lstFileTypes.View = System.Windows.Forms.View.Details;
            this.lstFileTypes.SelectedIndexChanged += new System.EventHandler(this.lstFileTypes_SelectedIndexChanged);
            // 
            // colExtension
            // 
            this.colExtension.Text = "Extension";
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 204;
            // 
            // colMime
            // 
            this.colMime.Text = "Type";
            this.colMime.Width = 161;
            // 
            // grpFileTypes
            // 
            this.grpFileTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFileTypes.Controls.Add(this.btnInstallFileType);
            this.grpFileTypes.Controls.Add(this.btnApplyProposal);
            this.grpFileTypes.Controls.Add(this.lstFileTypes);
            this.grpFileTypes.Location = new System.Drawing.Point(12, 12);
            this.grpFileTypes.Name = "grpFileTypes";
            this.grpFileTypes.Size = new System.Drawing.Size(406, 480);
            this.grpFileTypes.TabIndex = 1;
            this.grpFileTypes.TabStop = false;
            this.grpFileTypes.Text = "File types";
            // 
            // btnInstallFileType
            // 
            this.btnInstallFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInstallFileType.Enabled = false;
            this.btnInstallFileType.Location = new System.Drawing.Point(143, 425);
            this.btnInstallFileType.Name = "btnInstallFileType";
            this.btnInstallFileType.Size = new System.Drawing.Size(104, 47);
            this.btnInstallFileType.TabIndex = 4;
            this.btnInstallFileType.Text = "Install file type";
            this.btnInstallFileType.UseVisualStyleBackColor = true;
            this.btnInstallFileType.Click += new System.EventHandler(this.btnInstallFileType_Click);
            // 
            // btnApplyProposal
            // 
            this.btnApplyProposal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyProposal.Location = new System.Drawing.Point(253, 425);
            this.btnApplyProposal.Name = "btnApplyProposal";
            this.btnApplyProposal.Size = new System.Drawing.Size(147, 47);
            this.btnApplyProposal.TabIndex = 3;
            this.btnApplyProposal.Text = "Apply default proposal icon for checked items";
            this.btnApplyProposal.UseVisualStyleBackColor = true;
            this.btnApplyProposal.Click += new System.EventHandler(this.btnApplyProposal_Click);
            // 
            // grpIcon
            // 
            this.grpIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpIcon.Controls.Add(this.txtIconCur);
            this.grpIcon.Controls.Add(this.txtIconPath);
            this.grpIcon.Controls.Add(this.btnIconApply);
            this.grpIcon.Controls.Add(this.lstNewIcon);
            this.grpIcon.Controls.Add(this.label2);
            this.grpIcon.Controls.Add(this.label1);
            this.grpIcon.Controls.Add(this.picCurrentIcon);
            this.grpIcon.Location = new System.Drawing.Point(424, 12);
            this.grpIcon.Name = "grpIcon";
            this.grpIcon.Size = new System.Drawing.Size(220, 480);
            this.grpIcon.TabIndex = 2;
            this.grpIcon.TabStop = false;
            this.grpIcon.Text = "File Icon";
            // 
            // txtIconCur
            // 
            this.txtIconCur.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIconCur.Location = new System.Drawing.Point(6, 171);
            this.txtIconCur.Name = "txtIconCur";
            this.txtIconCur.ReadOnly = true;
            this.txtIconCur.Size = new System.Drawing.Size(206, 20);
            this.txtIconCur.TabIndex = 4;
            this.txtIconCur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIconPath
            // 
            this.txtIconPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIconPath.Location = new System.Drawing.Point(6, 399);
            this.txtIconPath.Name = "txtIconPath";
            this.txtIconPath.ReadOnly = true;
            this.txtIconPath.Size = new System.Drawing.Size(206, 20);
            this.txtIconPath.TabIndex = 4;
            this.txtIconPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnIconApply
            // 
            this.btnIconApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIconApply.Enabled = false;
            this.btnIconApply.Location = new System.Drawing.Point(113, 425);
            this.btnIconApply.Name = "btnIconApply";
            this.btnIconApply.Size = new System.Drawing.Size(101, 47);
            this.btnIconApply.TabIndex = 3;
            this.btnIconApply.Text = "Apply new icon";
            this.btnIconApply.UseVisualStyleBackColor = true;
            this.btnIconApply.Click += new System.EventHandler(this.btnIconApply_Click);
            // 
            // lstNewIcon
            // 
            this.lstNewIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstNewIcon.HideSelection = false;
            this.lstNewIcon.LargeImageList = this.imgLst;
            this.lstNewIcon.Location = new System.Drawing.Point(6, 227);
            this.lstNewIcon.MultiSelect = false;
            this.lstNewIcon.Name = "lstNewIcon";
            this.lstNewIcon.Size = new System.Drawing.Size(208, 166);
            this.lstNewIcon.TabIndex = 2;
            this.lstNewIcon.UseCompatibleStateImageBehavior = false;
            this.lstNewIcon.SelectedIndexChanged += new System.EventHandler(this.lstNewIcon_SelectedIndexChanged);
            // 
            // imgLst
            // 
            this.imgLst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgLst.ImageSize = new System.Drawing.Size(128, 128);
            this.imgLst.TransparentColor = System.Drawing.SystemColors.Window;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 211);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "New icon";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current icon";
            // 
            // picCurrentIcon
            // 
            this.picCurrentIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picCurrentIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picCurrentIcon.Location = new System.Drawing.Point(6, 37);
            this.picCurrentIcon.Name = "picCurrentIcon";
            this.picCurrentIcon.Size = new System.Drawing.Size(208, 128);
            this.picCurrentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCurrentIcon.TabIndex = 0;
            this.picCurrentIcon.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(13, 504);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(35, 13);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "label3";
            // 
            // authorLink
            // 
            this.authorLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.authorLink.AutoSize = true;
            this.authorLink.Location = new System.Drawing.Point(470, 507);
            this.authorLink.Name = "authorLink";
            this.authorLink.Size = new System.Drawing.Size(174, 13);
            this.authorLink.TabIndex = 4;
            this.authorLink.TabStop = true;
            this.authorLink.Text = "http://author-blog.example/";
            this.authorLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.authorLink_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 529);
            this.Controls.Add(this.authorLink);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.grpIcon);
            this.Controls.Add(this.grpFileTypes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "AX Filetype Icons";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.grpFileTypes.ResumeLayout(false);
            this.grpIcon.ResumeLayout(false);
            this.grpIcon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCurrentIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
