/*
 * Collects the settings for a new encoder in a modal dialog: its type, its connector address and a
 * discontinuity value. On Add it packs them into a key-value string read through EncoderToAdd. Key
 * presses in the text box are filtered to digits, one dot and control keys. Each text edit and
 * each type change runs Valid, which turns the Add button on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Диалог добавления преобразователя
	/// </summary>
	public class AddLir940PEncoderDialog : Form
	{
		#region поля
		/// <summary>
		/// Параметры преобразователя в формате строки ключ-значение
		/// </summary>
		private string encInfo;

		/// <summary>
		/// Требуется для поддержки конструктора
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region методы
		/// <summary>
		/// Конструктор
		/// </summary>
		public AddLir940PEncoderDialog()
		{
			// Загрузить необходимое
			InitializeComponent();

			// Выбрать первый пункт
			cmbAddress.SelectedIndex = 0;
			// A change of type checks the text again, as an edit does, so the Add button follows
			// the rules of the chosen type.
			cmbEncoderType.SelectedIndex = 0;
		}

		#region обработка событий
		/// <summary>
		/// Проверка ввода данных пользователя в поле ввода дискретности
		/// </summary>
		/// <param name="sender">Контрол, который принимает ввод</param>
		/// <param name="e">Параметры перехвата нажатия на клавишу</param>
		private void txtDiscontinuity_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Нужны только цифры и .
			if (e.KeyChar < '0' || '9' < e.KeyChar)
			{
				// Backspace (8), Enter (0xD) and the dot pass through. Every other non-digit key
				// is swallowed.
				if (e.KeyChar != 8 && e.KeyChar != 0xD && e.KeyChar != '.')
					e.Handled = true;

				// A second dot is refused, so typing '.' after "1.5" does nothing.
				if (e.KeyChar == '.' && txtDiscontinuity.Text.IndexOf('.') != -1)
					e.Handled = true;

				// A dot cannot be the first character of an empty box.
				if (e.KeyChar == '.' && txtDiscontinuity.Text.Length == 0)
					e.Handled = true;
			}
		}

		/// <summary>
		/// Проверка введенных данных новых настроек приборов
		/// </summary>
		/// <returns>Успешность проверки</returns>
		private bool Valid()
		{
			// Each check below ANDs into this flag, so one failed check is enough to disable Add.
			bool valid = true;

			// Проверка дискретности
			string newDiscontinuity = txtDiscontinuity.Text;
			// Index 0 accepts fractions and any other index accepts whole numbers only, so the
			// same text can pass for one type and fail for the other.
			if (cmbEncoderType.SelectedIndex == 0)
			{
				double discontinuity;
				// Parsing uses the invariant culture, so "0.5" is accepted and "0,5" is refused.
				valid &= double.TryParse(newDiscontinuity, NumberStyles.Float, CultureInfo.InvariantCulture, out discontinuity);
				// On a failed parse TryParse leaves 0, so an empty box also fails here.
				valid &= discontinuity != 0.0;
			}
			else
			{
				int discontinuity;
				// "0.5" does not parse as an int, so a dotted value disables Add for this type.
				valid &= int.TryParse(newDiscontinuity, out discontinuity);
				// A value of "0" parses but is refused, so Add stays off.
				valid &= discontinuity != 0;
			}

			return valid;
		}

		/// <summary>
		/// Обработка ввода значения дискретности
		/// </summary>
		/// <param name="sender">Контрол, свойство которого изменилось</param>
		/// <param name="e">Параметры события</param>
		private void txtDiscontinuity_TextChanged(object sender, EventArgs e)
		{
			// Проверить значение
			sbtnAccept.Enabled = Valid();
		}

		/// <summary>
		/// Обработка нажатия на кнопку Отмена
		/// </summary>
		/// <param name="sender">Кнопка Отмена</param>
		/// <param name="e">Параметры события</param>
		private void sbtnCancel_Click(object sender, EventArgs e)
		{
			// Сообщить о закрытии диалога
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Обработка нажатия на кнопку Добавить
		/// </summary>
		/// <param name="sender">Кнопка Добавить</param>
		/// <param name="e">Параметры события</param>
		private void btnAccept_Click(object sender, EventArgs e)
		{
			// Полученные значения
			double discontinuity = double.Parse(txtDiscontinuity.Text, CultureInfo.InvariantCulture);

			// Сохранить результат
			encInfo = String.Format("discontinuity={0};address={1};type={2}",
				discontinuity, cmbAddress.SelectedIndex, (EncoderType)cmbEncoderType.SelectedIndex);

			// Сообщить о закрытии окна
			DialogResult = DialogResult.OK;
		}
		#endregion обработка событий

		#region Освободить занимаемые ресурсы
		/// <summary>
		/// Очистка используемых ресурсов
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Disposes the designer container only when called from Dispose, not from the
					// finalizer.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Освободить занимаемые ресурсы
		#endregion методы

		#region Код, автоматически созданный конструктором форм Windows
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtDiscontinuity = new System.Windows.Forms.TextBox();
			this.cmbAddress = new System.Windows.Forms.ComboBox();
			this.cmbEncoderType = new System.Windows.Forms.ComboBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblEncoderType = new System.Windows.Forms.Label();
			this.lblDicontinuity = new System.Windows.Forms.Label();
			this.sbtnAccept = new OBLEMEX.Skif.SkifButton();
			this.sbtnCancel = new OBLEMEX.Skif.SkifButton();
			this.SuspendLayout();
			// 
			// txtDiscontinuity
			// 
			this.txtDiscontinuity.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.txtDiscontinuity.Location = new System.Drawing.Point(134, 44);
			this.txtDiscontinuity.Margin = new System.Windows.Forms.Padding(4);
			this.txtDiscontinuity.Name = "txtDiscontinuity";
			this.txtDiscontinuity.Size = new System.Drawing.Size(96, 22);
			this.txtDiscontinuity.TabIndex = 3;
			this.txtDiscontinuity.Text = "1";
			this.txtDiscontinuity.TextChanged += new System.EventHandler(this.txtDiscontinuity_TextChanged);
			this.cmbEncoderType.SelectedIndexChanged += new System.EventHandler(this.txtDiscontinuity_TextChanged);
			this.txtDiscontinuity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscontinuity_KeyPress);
			// 
			// cmbAddress
			// 
			this.cmbAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAddress.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cmbAddress.FormattingEnabled = true;
			this.cmbAddress.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
			this.cmbAddress.Location = new System.Drawing.Point(134, 74);
			this.cmbAddress.Margin = new System.Windows.Forms.Padding(4);
			this.cmbAddress.Name = "cmbAddress";
			this.cmbAddress.Size = new System.Drawing.Size(50, 23);
			this.cmbAddress.TabIndex = 5;
			// 
			// cmbEncoderType
			// 
			this.cmbEncoderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEncoderType.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cmbEncoderType.FormattingEnabled = true;
			this.cmbEncoderType.Items.AddRange(new object[] {
            "Линейный",
            "Угловой"});
			this.cmbEncoderType.Location = new System.Drawing.Point(134, 13);
			this.cmbEncoderType.Margin = new System.Windows.Forms.Padding(4);
			this.cmbEncoderType.Name = "cmbEncoderType";
			this.cmbEncoderType.Size = new System.Drawing.Size(96, 23);
			this.cmbEncoderType.TabIndex = 4;
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(13, 76);
			this.lblAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(113, 16);
			this.lblAddress.TabIndex = 13;
			this.lblAddress.Text = "Разъем на плате:";
			// 
			// lblEncoderType
			// 
			this.lblEncoderType.AutoSize = true;
			this.lblEncoderType.Location = new System.Drawing.Point(93, 15);
			this.lblEncoderType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEncoderType.Name = "lblEncoderType";
			this.lblEncoderType.Size = new System.Drawing.Size(33, 16);
			this.lblEncoderType.TabIndex = 12;
			this.lblEncoderType.Text = "Тип:";
			// 
			// lblDicontinuity
			// 
			this.lblDicontinuity.AutoSize = true;
			this.lblDicontinuity.Location = new System.Drawing.Point(33, 46);
			this.lblDicontinuity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDicontinuity.Name = "lblDicontinuity";
			this.lblDicontinuity.Size = new System.Drawing.Size(93, 16);
			this.lblDicontinuity.TabIndex = 11;
			this.lblDicontinuity.Text = "Дискретность:";
			// 
			// sbtnAccept
			// 
			this.sbtnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sbtnAccept.AutoSize = true;
			this.sbtnAccept.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sbtnAccept.ForeColor = System.Drawing.Color.White;
			this.sbtnAccept.Location = new System.Drawing.Point(12, 110);
			this.sbtnAccept.Name = "sbtnAccept";
			this.sbtnAccept.OffColor = System.Drawing.Color.White;
			this.sbtnAccept.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
			this.sbtnAccept.Size = new System.Drawing.Size(79, 18);
			this.sbtnAccept.TabIndex = 21;
			this.sbtnAccept.Text = "Добавить";
			this.sbtnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// sbtnCancel
			// 
			this.sbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sbtnCancel.AutoSize = true;
			this.sbtnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sbtnCancel.ForeColor = System.Drawing.Color.White;
			this.sbtnCancel.Location = new System.Drawing.Point(166, 110);
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.OffColor = System.Drawing.Color.White;
			this.sbtnCancel.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
			this.sbtnCancel.Size = new System.Drawing.Size(64, 18);
			this.sbtnCancel.TabIndex = 20;
			this.sbtnCancel.Text = "Отмена";
			this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
			// 
			// AddLir940PEncoderDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.ClientSize = new System.Drawing.Size(242, 137);
			this.Controls.Add(this.sbtnAccept);
			this.Controls.Add(this.sbtnCancel);
			this.Controls.Add(this.txtDiscontinuity);
			this.Controls.Add(this.cmbAddress);
			this.Controls.Add(this.cmbEncoderType);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.lblEncoderType);
			this.Controls.Add(this.lblDicontinuity);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddLir940PEncoderDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Добавить преобразователь";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtDiscontinuity;
		/// <summary>
		/// The selected index, not the item text, is written as the address, so items 0 to 3 map to
		/// addresses 0 to 3.
		/// </summary>
		protected System.Windows.Forms.ComboBox cmbAddress;
		/// <summary>
		/// The selected index is cast to EncoderType when the result is built, so the item order
		/// must match the enum order.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbEncoderType;
		protected System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblEncoderType;
		private System.Windows.Forms.Label lblDicontinuity;
		private OBLEMEX.Skif.SkifButton sbtnAccept;
		private OBLEMEX.Skif.SkifButton sbtnCancel;
		#endregion

		#region свойства
		/// <summary>
		/// Параметры преобразователя для добавления в формате строки ключ-значение
		/// </summary>
		public string EncoderToAdd
		{
			// Stays null until Add has been clicked.
			get { return encInfo; }
		}
		#endregion
	}
}
