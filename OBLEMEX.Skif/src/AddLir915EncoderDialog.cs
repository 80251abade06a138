/*
 * A modal dialog that collects the settings of one encoder and packs them into a
 * semicolon-separated key=value string. Changes to the type list, the incremental/absolute radio
 * pair and the capacity spinner re-run the layout and validity checks. These checks show or hide
 * fields, resize the form and enable the accept button. On accept the text is parsed again, the
 * string is stored and the dialog closes with OK, so callers should read EncoderToAdd only after
 * an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Summary description for AddLir915EncoderDialog.
	/// </summary>
	public class AddLir915EncoderDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// This item is appended to the type list only while Absolute is checked, so its index is
		/// then 2, which matches MenuItems.Multyrotational.
		/// </summary>
		private const string multirotationalItem = "Угловой многооборотный";
		//дабы пользователь не смог накликать нечитабельные значения type
		private const int smallHeight =240;
		/// <summary>
		/// The form heights are 240 for incremental, 295 for absolute and 317 for absolute
		/// multi-turn, where the extra row for rotation places is shown.
		/// </summary>
		private const int middleHeight = smallHeight+55;
		private const int largeHeight = middleHeight+22;
		/// <summary>
		/// Stays null when the dialog is cancelled.
		/// </summary>
		private string encInfo;//!!!если dialogResult=ок, то она = добавленному/отредактированному encInfo

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblDiscontinuity;
		private System.Windows.Forms.Label lblInterfaceAddress;
		private System.Windows.Forms.TextBox txtDiscontinuity;
		private System.Windows.Forms.NumericUpDown nudInterfaceAddress;
		private System.Windows.Forms.ComboBox cmbEncoderType;
		private System.Windows.Forms.NumericUpDown nudCapacity;
		private System.Windows.Forms.Label lblCapacity;
		private System.Windows.Forms.CheckBox chkUseAlarmBit;
		private System.Windows.Forms.GroupBox gbEncoderType;
		private System.Windows.Forms.RadioButton rbIncrementalType;
		private System.Windows.Forms.RadioButton rbAbsoluteType;
		private NumericUpDown nudPlacesForRotation;
		private Label lblPlacesForRotations;
		private SkifButton sbtnAccept;
		private SkifButton sbtnCancel;
			
		public AddLir915EncoderDialog()
		{
			InitializeComponent();
			// Moving the selection from -1 to 0 raises SelectedIndexChanged, which runs
			// ReshapeDialog before the accept button state is set.
			cmbEncoderType.SelectedIndex=(int)MenuItems.Linear;
			sbtnAccept.Enabled = Valid();
		}

		public string EncoderToAdd
		{
			get
			{
				return encInfo;
			}
		}

		#region Event Handlers

		private void txtDiscontinuity_TextChanged(object sender, System.EventArgs e)
		{
			sbtnAccept.Enabled = Valid();
		}
		
		/// <summary>
		/// Character 8 (backspace) and character 13 (enter) pass through. A dot is rejected if the
		/// box is empty or already holds one, so typing "12." works but a second dot is dropped.
		/// Text set in code bypasses this filter, and Valid still parses it.
		/// </summary>
		private void txtDiscontinuity_KeyPress(object sender, KeyPressEventArgs keyPress)
		{
			//разрешены только цифры и . - десятичные числа
			if ((keyPress.KeyChar<'0') || ('9'<keyPress.KeyChar))
			{
				if ((keyPress.KeyChar!=(char)8) && (keyPress.KeyChar!=(char)13) && (keyPress.KeyChar!='.'))
				{
					keyPress.Handled = true;
				}
				if (keyPress.KeyChar=='.')
				{
					if (txtDiscontinuity.Text.IndexOf('.')!=-1)
						keyPress.Handled=true;
				}
				if (keyPress.KeyChar == '.' && txtDiscontinuity.Text.Length == 0)
				{
					keyPress.Handled = true;
				}
			}
		}
		#endregion

		private void sbtnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			if (Valid())
			{
				double discontinuity = double.Parse(txtDiscontinuity.Text, CultureInfo.InvariantCulture);
				if (discontinuity > 0)
				{
					System.Text.StringBuilder builder = new System.Text.StringBuilder();
					// For example, absolute angular at address 3 with capacity 12 and the alarm
					// bit set gives
					// "address=3;discontinuity=4096;type=…;data_capacity=12;use_alarm_bit=True;ext_capacity=0".
					builder.AppendFormat("address={0};discontinuity={1};",
						(int)nudInterfaceAddress.Value, discontinuity);
					// The multi-turn item falls into the else branch, so it is also written as
					// Angular.
					EncoderType type;
					//линейный - абсолютный
					if (cmbEncoderType.SelectedIndex == (int) MenuItems.Linear)
						type = EncoderType.Linear;
						//угловой абсолютный
					else type = EncoderType.Angular;
					//кол-во об. дополнительно указать можно не у всех преобразователей
					builder.AppendFormat("type={0};", type);
					// Only absolute encoders get the capacity, alarm and ext_capacity fields.
					// ext_capacity carries the rotation places only for multi-turn and is 0
					// otherwise. The last field has no trailing semicolon.
					if (rbAbsoluteType.Checked == true)
					{
						builder.AppendFormat("data_capacity={0};use_alarm_bit={1};",
							(byte)nudCapacity.Value, chkUseAlarmBit.Checked);
						if (cmbEncoderType.SelectedIndex == (int) MenuItems.Multyrotational)
							builder.AppendFormat("ext_capacity={0}", (byte)nudPlacesForRotation.Value);
						else
							builder.AppendFormat("ext_capacity={0}", 0);
					}
					else
					{
						builder.AppendFormat("data_capacity={0}", 0);
					}
					encInfo = builder.ToString();
					DialogResult = DialogResult.OK;
				}
				else
				{
					MessageBox.Show(this,
						"Дискретность\\разрядность не может быть равной нулю.",
						this.ProductName + " - Ошибка в данных", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		//формирование внешнего вида диалога
		private void ReshapeDialog()
		{
			// Despite its name, this flag holds the state of the Absolute radio button.
			bool incChecked = rbAbsoluteType.Checked;
			bool isMultirotational = cmbEncoderType.SelectedIndex == (int) MenuItems.Multyrotational;
			ReshapeDiscontinuity(incChecked);
			nudCapacity.Visible = incChecked;
			lblCapacity.Visible = incChecked;
			chkUseAlarmBit.Visible = incChecked;
			// The alarm bit is cleared as well as disabled for multi-turn, so a hidden earlier
			// tick is not written into the result.
			chkUseAlarmBit.Enabled = !isMultirotational;
			if (isMultirotational)
				chkUseAlarmBit.Checked = false;
			if (incChecked)
			{
				if (isMultirotational)
					Height = largeHeight;
				else
					Height = middleHeight;
				nudPlacesForRotation.Visible = isMultirotational;
				lblPlacesForRotations.Visible = isMultirotational;

				// The Contains check keeps a repeated switch to Absolute from adding a second copy
				// of the item.
				if (!cmbEncoderType.Items.Contains(multirotationalItem))
					cmbEncoderType.Items.Add(multirotationalItem);

			}
			else
			{
				Height = smallHeight;
				// Removing the selected multi-turn item leaves no selection. The check below then
				// falls back to index 0 (Linear), which raises SelectedIndexChanged and reshapes
				// the dialog again.
				cmbEncoderType.Items.Remove(multirotationalItem);
			}
			if (cmbEncoderType.SelectedIndex == -1)
				cmbEncoderType.SelectedIndex = 0;
		}

		//проверяет на валидность ввод разрядности\дискретности
		private bool Valid()
		{
			string discontinuity = txtDiscontinuity.Text;
			bool result;
			// Linear accepts invariant-culture decimals, while the other types need a whole
			// number. For example, "0.5" passes for Linear but fails for Angular, and "0" fails
			// for both.
			if (cmbEncoderType.SelectedIndex == (int)MenuItems.Linear)
			{
				double parsed;
				result = double.TryParse(discontinuity, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed);
				result = result && (parsed > 0);
			}
			else
			{
				long parsed;
				result = long.TryParse(discontinuity, out parsed);
				result = result && (parsed > 0);
			}
			return result;
		}

		private void ReshapeDiscontinuity(bool absChecked)
		{
			// The box is re-enabled first, so switching to Linear or Incremental unlocks it. The
			// last computed power of two stays in the text.
			txtDiscontinuity.Enabled = true;
			//если выбран абслотный многооборотный или угловой абсолютный
			if (cmbEncoderType.SelectedIndex == (int) MenuItems.Angular ||
				cmbEncoderType.SelectedIndex == (int) MenuItems.Multyrotational)
			{
				if (absChecked)
				{
					txtDiscontinuity.Enabled = false;
					// For absolute angular encoders the resolution follows the bit width, e.g. a
					// capacity of 12 gives 1 << 12 = 4096; the shift is done in a long, so widths 31
					// and 32 fit too. The box is disabled so the user cannot edit the value.
					txtDiscontinuity.Text = (1L << (int)nudCapacity.Value).ToString();
				}
			}
		}

		private void cmbEncoderType_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReshapeDialog();
			sbtnAccept.Enabled = Valid();
		}

		/// <summary>
		/// Setting the new power of two raises TextChanged, which refreshes the accept button.
		/// </summary>
		private void nudCapacity_ValueChanged(object sender, EventArgs e)
		{
			ReshapeDiscontinuity(rbAbsoluteType.Checked);
		}

		private void rbAbsoluteType_CheckedChanged(object sender, EventArgs e)
		{
			ReshapeDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDiscontinuity = new System.Windows.Forms.Label();
			this.lblInterfaceAddress = new System.Windows.Forms.Label();
			this.txtDiscontinuity = new System.Windows.Forms.TextBox();
			this.nudInterfaceAddress = new System.Windows.Forms.NumericUpDown();
			this.cmbEncoderType = new System.Windows.Forms.ComboBox();
			this.nudCapacity = new System.Windows.Forms.NumericUpDown();
			this.lblCapacity = new System.Windows.Forms.Label();
			this.chkUseAlarmBit = new System.Windows.Forms.CheckBox();
			this.gbEncoderType = new System.Windows.Forms.GroupBox();
			this.rbIncrementalType = new System.Windows.Forms.RadioButton();
			this.rbAbsoluteType = new System.Windows.Forms.RadioButton();
			this.nudPlacesForRotation = new System.Windows.Forms.NumericUpDown();
			this.lblPlacesForRotations = new System.Windows.Forms.Label();
			this.sbtnAccept = new OBLEMEX.Skif.SkifButton();
			this.sbtnCancel = new OBLEMEX.Skif.SkifButton();
			((System.ComponentModel.ISupportInitialize)(this.nudInterfaceAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCapacity)).BeginInit();
			this.gbEncoderType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPlacesForRotation)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDiscontinuity
			// 
			this.lblDiscontinuity.AutoSize = true;
			this.lblDiscontinuity.ForeColor = System.Drawing.Color.White;
			this.lblDiscontinuity.Location = new System.Drawing.Point(62, 109);
			this.lblDiscontinuity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDiscontinuity.Name = "lblDiscontinuity";
			this.lblDiscontinuity.Size = new System.Drawing.Size(93, 16);
			this.lblDiscontinuity.TabIndex = 3;
			this.lblDiscontinuity.Text = "Дискретность:";
			// 
			// lblInterfaceAddress
			// 
			this.lblInterfaceAddress.AutoSize = true;
			this.lblInterfaceAddress.ForeColor = System.Drawing.Color.White;
			this.lblInterfaceAddress.Location = new System.Drawing.Point(31, 138);
			this.lblInterfaceAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblInterfaceAddress.Name = "lblInterfaceAddress";
			this.lblInterfaceAddress.Size = new System.Drawing.Size(124, 16);
			this.lblInterfaceAddress.TabIndex = 5;
			this.lblInterfaceAddress.Text = "Адрес интерфейса:";
			// 
			// txtDiscontinuity
			// 
			this.txtDiscontinuity.Location = new System.Drawing.Point(163, 106);
			this.txtDiscontinuity.Margin = new System.Windows.Forms.Padding(4);
			this.txtDiscontinuity.MaxLength = 9;
			this.txtDiscontinuity.Name = "txtDiscontinuity";
			this.txtDiscontinuity.Size = new System.Drawing.Size(86, 22);
			this.txtDiscontinuity.TabIndex = 3;
			this.txtDiscontinuity.Text = "1";
			this.txtDiscontinuity.TextChanged += new System.EventHandler(this.txtDiscontinuity_TextChanged);
			this.txtDiscontinuity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscontinuity_KeyPress);
			// 
			// nudInterfaceAddress
			// 
			this.nudInterfaceAddress.Location = new System.Drawing.Point(163, 136);
			this.nudInterfaceAddress.Margin = new System.Windows.Forms.Padding(4);
			this.nudInterfaceAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nudInterfaceAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudInterfaceAddress.Name = "nudInterfaceAddress";
			this.nudInterfaceAddress.Size = new System.Drawing.Size(46, 22);
			this.nudInterfaceAddress.TabIndex = 5;
			this.nudInterfaceAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// cmbEncoderType
			// 
			this.cmbEncoderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEncoderType.FormattingEnabled = true;
			this.cmbEncoderType.Items.AddRange(new object[] {
            "Линейный",
            "Угловой"});
			this.cmbEncoderType.Location = new System.Drawing.Point(16, 49);
			this.cmbEncoderType.Margin = new System.Windows.Forms.Padding(4);
			this.cmbEncoderType.Name = "cmbEncoderType";
			this.cmbEncoderType.Size = new System.Drawing.Size(204, 24);
			this.cmbEncoderType.TabIndex = 4;
			this.cmbEncoderType.SelectedIndexChanged += new System.EventHandler(this.cmbEncoderType_SelectedIndexChanged);
			// 
			// nudCapacity
			// 
			this.nudCapacity.Location = new System.Drawing.Point(163, 166);
			this.nudCapacity.Margin = new System.Windows.Forms.Padding(4);
			this.nudCapacity.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.nudCapacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudCapacity.Name = "nudCapacity";
			this.nudCapacity.Size = new System.Drawing.Size(46, 22);
			this.nudCapacity.TabIndex = 7;
			this.nudCapacity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudCapacity.Visible = false;
			this.nudCapacity.ValueChanged += new System.EventHandler(this.nudCapacity_ValueChanged);
			// 
			// lblCapacity
			// 
			this.lblCapacity.AutoSize = true;
			this.lblCapacity.ForeColor = System.Drawing.Color.White;
			this.lblCapacity.Location = new System.Drawing.Point(66, 168);
			this.lblCapacity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCapacity.Name = "lblCapacity";
			this.lblCapacity.Size = new System.Drawing.Size(89, 16);
			this.lblCapacity.TabIndex = 11;
			this.lblCapacity.Text = "Разрядность:";
			this.lblCapacity.Visible = false;
			// 
			// chkUseAlarmBit
			// 
			this.chkUseAlarmBit.AutoSize = true;
			this.chkUseAlarmBit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkUseAlarmBit.ForeColor = System.Drawing.Color.White;
			this.chkUseAlarmBit.Location = new System.Drawing.Point(38, 195);
			this.chkUseAlarmBit.Name = "chkUseAlarmBit";
			this.chkUseAlarmBit.Size = new System.Drawing.Size(190, 20);
			this.chkUseAlarmBit.TabIndex = 12;
			this.chkUseAlarmBit.Text = "Использовать ALARM-бит: ";
			this.chkUseAlarmBit.UseVisualStyleBackColor = true;
			this.chkUseAlarmBit.Visible = false;
			// 
			// gbEncoderType
			// 
			this.gbEncoderType.Controls.Add(this.rbIncrementalType);
			this.gbEncoderType.Controls.Add(this.rbAbsoluteType);
			this.gbEncoderType.Controls.Add(this.cmbEncoderType);
			this.gbEncoderType.ForeColor = System.Drawing.Color.White;
			this.gbEncoderType.Location = new System.Drawing.Point(15, 12);
			this.gbEncoderType.Name = "gbEncoderType";
			this.gbEncoderType.Size = new System.Drawing.Size(236, 87);
			this.gbEncoderType.TabIndex = 13;
			this.gbEncoderType.TabStop = false;
			this.gbEncoderType.Text = "Тип:";
			// 
			// rbIncrementalType
			// 
			this.rbIncrementalType.AutoSize = true;
			this.rbIncrementalType.Checked = true;
			this.rbIncrementalType.Location = new System.Drawing.Point(6, 21);
			this.rbIncrementalType.Name = "rbIncrementalType";
			this.rbIncrementalType.Size = new System.Drawing.Size(113, 20);
			this.rbIncrementalType.TabIndex = 1;
			this.rbIncrementalType.TabStop = true;
			this.rbIncrementalType.Text = "Инкрементный";
			this.rbIncrementalType.UseVisualStyleBackColor = true;
			// 
			// rbAbsoluteType
			// 
			this.rbAbsoluteType.AutoSize = true;
			this.rbAbsoluteType.Location = new System.Drawing.Point(129, 21);
			this.rbAbsoluteType.Name = "rbAbsoluteType";
			this.rbAbsoluteType.Size = new System.Drawing.Size(101, 20);
			this.rbAbsoluteType.TabIndex = 0;
			this.rbAbsoluteType.Text = "Абсолютный";
			this.rbAbsoluteType.UseVisualStyleBackColor = true;
			this.rbAbsoluteType.CheckedChanged += new System.EventHandler(this.rbAbsoluteType_CheckedChanged);
			// 
			// nudPlacesForRotation
			// 
			this.nudPlacesForRotation.Location = new System.Drawing.Point(163, 222);
			this.nudPlacesForRotation.Margin = new System.Windows.Forms.Padding(4);
			this.nudPlacesForRotation.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.nudPlacesForRotation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudPlacesForRotation.Name = "nudPlacesForRotation";
			this.nudPlacesForRotation.Size = new System.Drawing.Size(46, 22);
			this.nudPlacesForRotation.TabIndex = 14;
			this.nudPlacesForRotation.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudPlacesForRotation.Visible = false;
			// 
			// lblPlacesForRotations
			// 
			this.lblPlacesForRotations.AutoSize = true;
			this.lblPlacesForRotations.ForeColor = System.Drawing.Color.White;
			this.lblPlacesForRotations.Location = new System.Drawing.Point(18, 224);
			this.lblPlacesForRotations.Name = "lblPlacesForRotations";
			this.lblPlacesForRotations.Size = new System.Drawing.Size(138, 16);
			this.lblPlacesForRotations.TabIndex = 15;
			this.lblPlacesForRotations.Text = "Разрядов на кол. об.:";
			this.lblPlacesForRotations.Visible = false;
			// 
			// sbtnAccept
			// 
			this.sbtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sbtnAccept.AutoSize = true;
			this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sbtnAccept.ForeColor = System.Drawing.Color.White;
			this.sbtnAccept.Location = new System.Drawing.Point(12, 258);
			this.sbtnAccept.Name = "sbtnAccept";
			this.sbtnAccept.OffColor = System.Drawing.Color.White;
			this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
			this.sbtnAccept.Size = new System.Drawing.Size(79, 18);
			this.sbtnAccept.TabIndex = 17;
			this.sbtnAccept.Text = "Добавить";
			this.sbtnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// sbtnCancel
			// 
			this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sbtnCancel.AutoSize = true;
			this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sbtnCancel.ForeColor = System.Drawing.Color.White;
			this.sbtnCancel.Location = new System.Drawing.Point(190, 258);
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.OffColor = System.Drawing.Color.White;
			this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
			this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
			this.sbtnCancel.TabIndex = 16;
			this.sbtnCancel.Text = "Отмена";
			this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
			// 
			// AddLir915EncoderDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.ClientSize = new System.Drawing.Size(266, 285);
			this.Controls.Add(this.sbtnAccept);
			this.Controls.Add(this.sbtnCancel);
			this.Controls.Add(this.lblPlacesForRotations);
			this.Controls.Add(this.nudPlacesForRotation);
			this.Controls.Add(this.gbEncoderType);
			this.Controls.Add(this.chkUseAlarmBit);
			this.Controls.Add(this.lblCapacity);
			this.Controls.Add(this.nudCapacity);
			this.Controls.Add(this.nudInterfaceAddress);
			this.Controls.Add(this.txtDiscontinuity);
			this.Controls.Add(this.lblInterfaceAddress);
			this.Controls.Add(this.lblDiscontinuity);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddLir915EncoderDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Добавить преобразователь";
			((System.ComponentModel.ISupportInitialize)(this.nudInterfaceAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudCapacity)).EndInit();
			this.gbEncoderType.ResumeLayout(false);
			this.gbEncoderType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPlacesForRotation)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// These values must match the order of the combo items: the two added in
		/// InitializeComponent and then the appended multi-turn item.
		/// </summary>
		enum MenuItems
		{
			Linear,
			Angular,
			Multyrotational
		}
		#endregion
	}
}
