/*
 * A small modal form asks for an encoder type and a discontinuity value. On Add, it packs them
 * into a key=value string that callers read through EncoderToAdd. Keys are filtered as they are
 * typed, and every text change re-runs validation to enable or disable the Add button. The click
 * handler validates once more before it builds the string and closes with OK.
 */
namespace OBLEMEX.Skif
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using OBLEMEX.Interfaces.Common;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Shared;
    using OBLEMEX.Framework;

    public class AddLir917EncoderDialog : Form
    {
        /// <summary>
        /// Stays null until Add succeeds, so callers should read it only after an OK result.
        /// </summary>
        string encInfo;

        public AddLir917EncoderDialog()
        {
            InitializeComponent();

            // Preselects the first item, the linear type, so SelectedIndex is never -1 when Add
            // casts it.
            this.cmbEncoderType.SelectedIndex = 0;
        }

        public string EncoderToAdd
        {
            get
            {
                return encInfo;
            }
        }

        private void txtDiscontinuity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Разрешение на ввод только матем. символов
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Lets through Backspace (8), Enter (13) and a dot. The next two checks refuse a
                // second dot or a leading one, so "0.25" can be typed but ".5" or "1.2.3" cannot.
                if (e.KeyChar != 8 && e.KeyChar != 13 && e.KeyChar != '.')
                    e.Handled = true;
                if (e.KeyChar == '.' && txtDiscontinuity.Text.IndexOf('.') != -1)
                    e.Handled = true;
                if (e.KeyChar == '.' && txtDiscontinuity.Text.Length == 0)
                    e.Handled = true;
            }
        }

        private bool Valid()
        {
            bool isValid = true;
            double discontinuity;
            isValid &= double.TryParse(txtDiscontinuity.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out discontinuity);
            // A failed parse leaves discontinuity at 0, so this one check also rejects empty text.
            // "0" and "0.0" fail too, while "0.5" passes.
            isValid &= (discontinuity != 0);
            return isValid;
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (Valid())
            {
                double discontinuity = double.Parse(this.txtDiscontinuity.Text, CultureInfo.InvariantCulture);
                encInfo = String.Format("discontinuity={0};type={1}",
                                discontinuity,
                                (EncoderType)cmbEncoderType.SelectedIndex
                                );
                this.DialogResult = DialogResult.OK;
            }
        }

        private void txtDiscontinuity_TextChanged(object sender, EventArgs e)
        {
            sbtnAccept.Enabled = Valid();
        }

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
            this.cmbEncoderType = new System.Windows.Forms.ComboBox();
            this.lblEncoderType = new System.Windows.Forms.Label();
            this.lblDiscontinuity = new System.Windows.Forms.Label();
            this.txtDiscontinuity = new System.Windows.Forms.TextBox();
            this.sbtnAccept = new OBLEMEX.Skif.SkifButton();
            this.sbtnCancel = new OBLEMEX.Skif.SkifButton();
            this.SuspendLayout();
            // 
            // cmbEncoderType
            // 
            this.cmbEncoderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncoderType.FormattingEnabled = true;
            this.cmbEncoderType.Items.AddRange(new object[] {
            "Линейный",
            "Угловой"});
            this.cmbEncoderType.Location = new System.Drawing.Point(110, 12);
            this.cmbEncoderType.Name = "cmbEncoderType";
            this.cmbEncoderType.Size = new System.Drawing.Size(99, 24);
            this.cmbEncoderType.TabIndex = 2;
            // 
            // lblEncoderType
            // 
            this.lblEncoderType.AutoSize = true;
            this.lblEncoderType.Location = new System.Drawing.Point(71, 15);
            this.lblEncoderType.Name = "lblEncoderType";
            this.lblEncoderType.Size = new System.Drawing.Size(33, 16);
            this.lblEncoderType.TabIndex = 3;
            this.lblEncoderType.Text = "Тип:";
            // 
            // lblDiscontinuity
            // 
            this.lblDiscontinuity.AutoSize = true;
            this.lblDiscontinuity.Location = new System.Drawing.Point(16, 45);
            this.lblDiscontinuity.Name = "lblDiscontinuity";
            this.lblDiscontinuity.Size = new System.Drawing.Size(93, 16);
            this.lblDiscontinuity.TabIndex = 5;
            this.lblDiscontinuity.Text = "Дискретность:";
            // 
            // txtDiscontinuity
            // 
            this.txtDiscontinuity.Location = new System.Drawing.Point(110, 42);
            this.txtDiscontinuity.Name = "txtDiscontinuity";
            this.txtDiscontinuity.Size = new System.Drawing.Size(99, 22);
            this.txtDiscontinuity.TabIndex = 6;
            this.txtDiscontinuity.Text = "1";
            this.txtDiscontinuity.TextChanged += new System.EventHandler(this.txtDiscontinuity_TextChanged);
            this.txtDiscontinuity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscontinuity_KeyPress);
            // 
            // sbtnAccept
            // 
            this.sbtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbtnAccept.AutoSize = true;
            this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnAccept.ForeColor = System.Drawing.Color.White;
            this.sbtnAccept.Location = new System.Drawing.Point(12, 79);
            this.sbtnAccept.Name = "sbtnAccept";
            this.sbtnAccept.OffColor = System.Drawing.Color.White;
            this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnAccept.Size = new System.Drawing.Size(79, 18);
            this.sbtnAccept.TabIndex = 19;
            this.sbtnAccept.Text = "Добавить";
            this.sbtnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnCancel.AutoSize = true;
            this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnCancel.ForeColor = System.Drawing.Color.White;
            this.sbtnCancel.Location = new System.Drawing.Point(149, 79);
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.OffColor = System.Drawing.Color.White;
            this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
            this.sbtnCancel.TabIndex = 18;
            this.sbtnCancel.Text = "Отмена";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // AddLir917EncoderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(225, 106);
            this.Controls.Add(this.sbtnAccept);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.txtDiscontinuity);
            this.Controls.Add(this.lblDiscontinuity);
            this.Controls.Add(this.lblEncoderType);
            this.Controls.Add(this.cmbEncoderType);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLir917EncoderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Добавить преобразователь";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbEncoderType;
        private System.Windows.Forms.Label lblEncoderType;
        private System.Windows.Forms.Label lblDiscontinuity;
        private System.Windows.Forms.TextBox txtDiscontinuity;
        private OBLEMEX.Skif.SkifButton sbtnAccept;
        private OBLEMEX.Skif.SkifButton sbtnCancel;
    }
}
