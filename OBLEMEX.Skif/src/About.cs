/*
 * Dialog showing the product name and version over a stretched background image; its single button
 * closes it.
 */
using System;
using System.Windows.Forms;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Окно "О программе": название и версия.
	/// </summary>
	public class About : Form
	{
		private System.Windows.Forms.Label lblProduct;
		private OBLEMEX.Skif.SkifButton sbtnClose;

		public About()
		{
			InitializeComponent();
			lblProduct.Text = ProductName + "\nВерсия " + ProductVersion;
		}

		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.sbtnClose = new OBLEMEX.Skif.SkifButton();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.BackColor = System.Drawing.Color.Transparent;
			this.lblProduct.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblProduct.Location = new System.Drawing.Point(12, 12);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(296, 80);
			this.lblProduct.TabIndex = 0;
			// 
			// sbtnClose
			// 
			this.sbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sbtnClose.AutoSize = true;
			this.sbtnClose.BackColor = System.Drawing.Color.Transparent;
			this.sbtnClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sbtnClose.Location = new System.Drawing.Point(244, 110);
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.TabIndex = 1;
			this.sbtnClose.Text = "Закрыть";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// About
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.BackgroundImage = Properties.Resources.about_back;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(320, 140);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.sbtnClose);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "О программе";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
