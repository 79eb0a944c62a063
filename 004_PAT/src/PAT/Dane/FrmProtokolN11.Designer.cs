namespace PAT.Dane {
	partial class FrmProtokolN11 {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.panel18 = new System.Windows.Forms.Panel();
			this.POM_TF_TUZWP = new System.Windows.Forms.Label();
			this.POM_TF_TUZWP_Checked = new System.Windows.Forms.Label();
			this.POM_TF_TFUP = new System.Windows.Forms.Label();
			this.POM_TF_TFUP_Checked = new System.Windows.Forms.Label();
			this.gradientPanelProtocolBlank.SuspendLayout();
			this.ribbonPanel1.SuspendLayout();
			this.ribbonGroup1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel7.SuspendLayout();
			this.gradientPanelProtocolBlankContainer.SuspendLayout();
			this.panel8m.SuspendLayout();
			this.panel18.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanelProtocolBlank
			// 
			this.gradientPanelProtocolBlank.Controls.Add(this.panel18);
			this.gradientPanelProtocolBlank.Controls.Add(this.Data);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel11a);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel10a);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel9a);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel8m);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel6);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel7);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel5);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel4);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel2);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel1);
			this.gradientPanelProtocolBlank.Controls.Add(this.panel3);
			this.gradientPanelProtocolBlank.Controls.Add(this.labelTitle);
			this.gradientPanelProtocolBlank.Controls.Add(this.labNOInspect);
			this.gradientPanelProtocolBlank.Controls.Add(this.labNOTokInspect);
			this.gradientPanelProtocolBlank.Controls.Add(this.labOKinspect);
			this.gradientPanelProtocolBlank.Controls.Add(this.labLegendItem2);
			this.gradientPanelProtocolBlank.Controls.Add(this.labLegendItem0);
			this.gradientPanelProtocolBlank.Controls.Add(this.labLegendItem1);
			this.gradientPanelProtocolBlank.Controls.Add(this.labLegend);
			this.gradientPanelProtocolBlank.Location = new System.Drawing.Point(17, 0);
			this.gradientPanelProtocolBlank.Name = "gradientPanelProtocolBlank";
			this.gradientPanelProtocolBlank.Size = new System.Drawing.Size(790, 1000);
			this.gradientPanelProtocolBlank.TabIndex = 0;
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labLegend, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labLegendItem1, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labLegendItem0, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labLegendItem2, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labOKinspect, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labNOTokInspect, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labNOInspect, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.labelTitle, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel3, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel1, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel2, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel4, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel5, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel7, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel6, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel8m, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel9a, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel10a, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel11a, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.Data, 0);
			this.gradientPanelProtocolBlank.Controls.SetChildIndex(this.panel18, 0);
			// 
			// ribbonPanel1
			// 
			this.ribbonPanel1.Size = new System.Drawing.Size(841, 111);
			// 
			// ribbonButtonOK
			// 
			this.ribbonButtonOK.Click += new System.EventHandler(this.ribbonButtonOK_Click);
			// 
			// gradientPanelProtocolBlankContainer
			// 
			this.gradientPanelProtocolBlankContainer.Size = new System.Drawing.Size(841, 901);
			// 
			// labLegendItem2
			// 
			this.labLegendItem2.Location = new System.Drawing.Point(59, 971);
			// 
			// labLegendItem0
			// 
			this.labLegendItem0.Location = new System.Drawing.Point(59, 936);
			// 
			// labLegendItem1
			// 
			this.labLegendItem1.Location = new System.Drawing.Point(59, 954);
			// 
			// labLegend
			// 
			this.labLegend.Location = new System.Drawing.Point(32, 912);
			// 
			// labNOInspect
			// 
			this.labNOInspect.Location = new System.Drawing.Point(31, 970);
			// 
			// labNOTokInspect
			// 
			this.labNOTokInspect.Location = new System.Drawing.Point(31, 953);
			// 
			// labOKinspect
			// 
			this.labOKinspect.Location = new System.Drawing.Point(31, 935);
			// 
			// panel18
			// 
			this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel18.Controls.Add(this.POM_TF_TUZWP);
			this.panel18.Controls.Add(this.POM_TF_TUZWP_Checked);
			this.panel18.Controls.Add(this.POM_TF_TFUP);
			this.panel18.Controls.Add(this.POM_TF_TFUP_Checked);
			this.panel18.Location = new System.Drawing.Point(35, 566);
			this.panel18.Name = "panel18";
			this.panel18.Size = new System.Drawing.Size(715, 66);
			this.panel18.TabIndex = 29;
			// 
			// POM_TF_TUZWP
			// 
			this.POM_TF_TUZWP.AutoSize = true;
			this.POM_TF_TUZWP.Location = new System.Drawing.Point(40, 35);
			this.POM_TF_TUZWP.Name = "POM_TF_TUZWP";
			this.POM_TF_TUZWP.Size = new System.Drawing.Size(96, 13);
			this.POM_TF_TUZWP.TabIndex = 8;
			this.POM_TF_TUZWP.Text = "POM_TF_TUZWP";
			// 
			// POM_TF_TUZWP_Checked
			// 
			this.POM_TF_TUZWP_Checked.AutoSize = true;
			this.POM_TF_TUZWP_Checked.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.POM_TF_TUZWP_Checked.Location = new System.Drawing.Point(6, 30);
			this.POM_TF_TUZWP_Checked.Margin = new System.Windows.Forms.Padding(0);
			this.POM_TF_TUZWP_Checked.Name = "POM_TF_TUZWP_Checked";
			this.POM_TF_TUZWP_Checked.Size = new System.Drawing.Size(14, 17);
			this.POM_TF_TUZWP_Checked.TabIndex = 7;
			this.POM_TF_TUZWP_Checked.Text = "-";
			// 
			// POM_TF_TFUP
			// 
			this.POM_TF_TFUP.AutoSize = true;
			this.POM_TF_TFUP.Location = new System.Drawing.Point(40, 15);
			this.POM_TF_TFUP.Name = "POM_TF_TFUP";
			this.POM_TF_TFUP.Size = new System.Drawing.Size(84, 13);
			this.POM_TF_TFUP.TabIndex = 6;
			this.POM_TF_TFUP.Text = "POM_TF_TFUP";
			// 
			// POM_TF_TFUP_Checked
			// 
			this.POM_TF_TFUP_Checked.AutoSize = true;
			this.POM_TF_TFUP_Checked.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.POM_TF_TFUP_Checked.Location = new System.Drawing.Point(6, 10);
			this.POM_TF_TFUP_Checked.Margin = new System.Windows.Forms.Padding(0);
			this.POM_TF_TFUP_Checked.Name = "POM_TF_TFUP_Checked";
			this.POM_TF_TFUP_Checked.Size = new System.Drawing.Size(14, 17);
			this.POM_TF_TFUP_Checked.TabIndex = 5;
			this.POM_TF_TFUP_Checked.Text = "-";
			// 
			// FrmProtokolN11
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(841, 1012);
			this.Name = "FrmProtokolN11";
			this.Text = "FrmProtokolN9";
			this.gradientPanelProtocolBlank.ResumeLayout(false);
			this.gradientPanelProtocolBlank.PerformLayout();
			this.ribbonPanel1.ResumeLayout(false);
			this.ribbonGroup1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.gradientPanelProtocolBlankContainer.ResumeLayout(false);
			this.panel8m.ResumeLayout(false);
			this.panel8m.PerformLayout();
			this.panel18.ResumeLayout(false);
			this.panel18.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Panel panel18;
		private System.Windows.Forms.Label POM_TF_TFUP;
		private System.Windows.Forms.Label POM_TF_TFUP_Checked;
		private System.Windows.Forms.Label POM_TF_TUZWP;
		private System.Windows.Forms.Label POM_TF_TUZWP_Checked;

	}
}
