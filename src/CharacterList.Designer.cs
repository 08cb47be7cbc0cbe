namespace Characters {
    partial class CharacterList {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnHeader1, columnHeader3;
            System.Windows.Forms.LinkLabel lnkAddCodepoint, linkLabel1, linkLabel2, linkLabel3;
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharacterList));
            this.lstCharacters = new System.Windows.Forms.ListView();
            this.colCharacterGlyph = new System.Windows.Forms.ColumnHeader();
            this.colCharacterDescription = new System.Windows.Forms.ColumnHeader();
            this.tabLoad = new System.Windows.Forms.TableLayoutPanel();
            this.proLoad = new System.Windows.Forms.ProgressBar();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.timSearch = new System.Windows.Forms.Timer(this.components);
            this.panSearch = new System.Windows.Forms.Panel();
            this.timFocus = new System.Windows.Forms.Timer(this.components);
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            lnkAddCodepoint = new System.Windows.Forms.LinkLabel();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            linkLabel3 = new System.Windows.Forms.LinkLabel();
            label1 = new System.Windows.Forms.Label();
            this.tabLoad.SuspendLayout();
            this.panSearch.SuspendLayout();
            this.SuspendLayout();
            // columnHeader1
            // 
            columnHeader1.Text = "Code";
            columnHeader1.Width = 50;
            // columnHeader3
            // 
            columnHeader3.Text = "Cat.";
            columnHeader3.Width = 50;
            // lnkAddCodepoint
            // 
            lnkAddCodepoint.AutoSize = true;
            lnkAddCodepoint.Location = new System.Drawing.Point(6, 18);
            lnkAddCodepoint.Name = "lnkAddCodepoint";
            lnkAddCodepoint.Size = new System.Drawing.Size(66, 15);
            lnkAddCodepoint.TabIndex = 0;
            lnkAddCodepoint.TabStop = true;
            lnkAddCodepoint.Text = "Codepoint:";
            lnkAddCodepoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddProperty_LinkClicked);
            lnkAddCodepoint.Leave += new System.EventHandler(this.lnkAddProperty_Leave);
            lnkAddCodepoint.Enter += new System.EventHandler(this.lnkAddProperty_Enter);
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(78, 18);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(61, 15);
            linkLabel1.TabIndex = 1;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Character:";
            linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddProperty_LinkClicked);
            linkLabel1.Leave += new System.EventHandler(this.lnkAddProperty_Leave);
            linkLabel1.Enter += new System.EventHandler(this.lnkAddProperty_Enter);
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new System.Drawing.Point(145, 18);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(58, 15);
            linkLabel2.TabIndex = 2;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Category:";
            linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddProperty_LinkClicked);
            linkLabel2.Leave += new System.EventHandler(this.lnkAddProperty_Leave);
            linkLabel2.Enter += new System.EventHandler(this.lnkAddProperty_Enter);
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.Location = new System.Drawing.Point(209, 18);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(70, 15);
            linkLabel3.TabIndex = 3;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "Description:";
            linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddProperty_LinkClicked);
            linkLabel3.Leave += new System.EventHandler(this.lnkAddProperty_Leave);
            linkLabel3.Enter += new System.EventHandler(this.lnkAddProperty_Enter);
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.GrayText;
            label1.Location = new System.Drawing.Point(6, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(102, 15);
            label1.TabIndex = 4;
            label1.Text = "Add a search filter";
            // lstCharacters
            // 
            this.lstCharacters.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lstCharacters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            this.colCharacterGlyph,
            columnHeader3,
            this.colCharacterDescription});
            this.lstCharacters.FullRowSelect = true;
            this.lstCharacters.GridLines = true;
            this.lstCharacters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstCharacters.Location = new System.Drawing.Point(12, 41);
            this.lstCharacters.Name = "lstCharacters";
            this.lstCharacters.OwnerDraw = true;
            this.lstCharacters.Size = new System.Drawing.Size(695, 327);
            this.lstCharacters.TabIndex = 0;
            this.lstCharacters.UseCompatibleStateImageBehavior = false;
            this.lstCharacters.View = System.Windows.Forms.View.Details;
            this.lstCharacters.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstCharacters_DrawColumnHeader);
            this.lstCharacters.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstCharacters_DrawItem);
            this.lstCharacters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstCharacters_KeyDown);
            this.lstCharacters.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstCharacters_DrawSubItem);
            // colCharacterGlyph
            // 
            this.colCharacterGlyph.Text = "Glyph";
            this.colCharacterGlyph.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCharacterGlyph.Width = 50;
            // colCharacterDescription
            // 
            this.colCharacterDescription.Text = "Description";
            this.colCharacterDescription.Width = 100;
            // tabLoad
            // 
            this.tabLoad.ColumnCount = 3;
            this.tabLoad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabLoad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tabLoad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabLoad.Controls.Add(this.proLoad, 1, 1);
            this.tabLoad.Location = new System.Drawing.Point(45, 261);
            this.tabLoad.Name = "tabLoad";
            this.tabLoad.RowCount = 3;
            this.tabLoad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabLoad.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tabLoad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tabLoad.Size = new System.Drawing.Size(167, 81);
            this.tabLoad.TabIndex = 2;
            // proLoad
            // 
            this.proLoad.Location = new System.Drawing.Point(33, 29);
            this.proLoad.Name = "proLoad";
            this.proLoad.Size = new System.Drawing.Size(100, 23);
            this.proLoad.TabIndex = 2;
            // txtSearch
            // 
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.txtSearch.Location = new System.Drawing.Point(407, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(300, 23);
            this.txtSearch.TabIndex = 3;
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            // timSearch
            // 
            this.timSearch.Interval = 500;
            this.timSearch.Tick += new System.EventHandler(this.timSearch_Tick);
            // panSearch
            // 
            this.panSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.panSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSearch.Controls.Add(label1);
            this.panSearch.Controls.Add(linkLabel3);
            this.panSearch.Controls.Add(linkLabel2);
            this.panSearch.Controls.Add(linkLabel1);
            this.panSearch.Controls.Add(lnkAddCodepoint);
            this.panSearch.Location = new System.Drawing.Point(407, 35);
            this.panSearch.Name = "panSearch";
            this.panSearch.Padding = new System.Windows.Forms.Padding(3);
            this.panSearch.Size = new System.Drawing.Size(300, 38);
            this.panSearch.TabIndex = 4;
            this.panSearch.Visible = false;
            // timFocus
            // 
            this.timFocus.Tick += new System.EventHandler(this.timFocus_Tick);
            // CharacterList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 380);
            this.Controls.Add(this.panSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.tabLoad);
            this.Controls.Add(this.lstCharacters);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "CharacterList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Unicode Character List";
            this.Load += new System.EventHandler(this.CharacterList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CharacterList_FormClosing);
            this.Resize += new System.EventHandler(this.CharacterList_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CharacterList_KeyDown);
            this.tabLoad.ResumeLayout(false);
            this.panSearch.ResumeLayout(false);
            this.panSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.ListView lstCharacters;
        private System.Windows.Forms.ColumnHeader colCharacterDescription;
        private System.Windows.Forms.ColumnHeader colCharacterGlyph;
        private System.Windows.Forms.ProgressBar proLoad;
        private System.Windows.Forms.TableLayoutPanel tabLoad;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Timer timSearch;
        private System.Windows.Forms.Panel panSearch;
        private System.Windows.Forms.Timer timFocus;
    }
}
