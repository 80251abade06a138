namespace OBLEMEX.Skif.ProgramInterfaceTool {
    partial class ProgramInterface {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramInterface));
            this.lblPortName = new System.Windows.Forms.Label();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.lblNetAddress = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblDataCapacity = new System.Windows.Forms.Label();
            this.gbPreferences = new System.Windows.Forms.GroupBox();
            this.chkUseAlarmBit = new System.Windows.Forms.CheckBox();
            this.nudNetAddress = new System.Windows.Forms.NumericUpDown();
            this.cmbProtocol = new System.Windows.Forms.ComboBox();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.nudDataCapacity = new System.Windows.Forms.NumericUpDown();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.sbtnExit = new SkifButton();
            this.sbtnProgram = new SkifButton();
            this.gbPreferences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataCapacity)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPortName
            // 
            this.lblPortName.AutoSize = true;
            this.lblPortName.Location = new System.Drawing.Point(13, 87);
            this.lblPortName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPortName.Name = "lblPortName";
            this.lblPortName.Size = new System.Drawing.Size(251, 32);
            this.lblPortName.TabIndex = 2;
            this.lblPortName.Text = "Выберите COM-порт,через который\r\nбудет осуществлено программирование";
            // 
            // cmbPorts
            // 
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(262, 91);
            this.cmbPorts.Margin = new System.Windows.Forms.Padding(4);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(90, 24);
            this.cmbPorts.TabIndex = 0;
            // 
            // lblNetAddress
            // 
            this.lblNetAddress.AutoSize = true;
            this.lblNetAddress.Location = new System.Drawing.Point(101, 23);
            this.lblNetAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNetAddress.Name = "lblNetAddress";
            this.lblNetAddress.Size = new System.Drawing.Size(101, 16);
            this.lblNetAddress.TabIndex = 4;
            this.lblNetAddress.Text = "Cетевой адрес:";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(74, 52);
            this.lblProtocol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(128, 16);
            this.lblProtocol.TabIndex = 5;
            this.lblProtocol.Text = "Протокол передачи:";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(74, 84);
            this.lblBaudRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(128, 16);
            this.lblBaudRate.TabIndex = 6;
            this.lblBaudRate.Text = "Скорость передачи:";
            // 
            // lblDataCapacity
            // 
            this.lblDataCapacity.AutoSize = true;
            this.lblDataCapacity.Location = new System.Drawing.Point(62, 115);
            this.lblDataCapacity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDataCapacity.Name = "lblDataCapacity";
            this.lblDataCapacity.Size = new System.Drawing.Size(140, 16);
            this.lblDataCapacity.TabIndex = 7;
            this.lblDataCapacity.Text = "Разрядность датчика:";
            // 
            // gbPreferences
            // 
            this.gbPreferences.Controls.Add(this.chkUseAlarmBit);
            this.gbPreferences.Controls.Add(this.nudNetAddress);
            this.gbPreferences.Controls.Add(this.cmbProtocol);
            this.gbPreferences.Controls.Add(this.cmbBaudRate);
            this.gbPreferences.Controls.Add(this.nudDataCapacity);
            this.gbPreferences.Controls.Add(this.lblNetAddress);
            this.gbPreferences.Controls.Add(this.lblDataCapacity);
            this.gbPreferences.Controls.Add(this.lblProtocol);
            this.gbPreferences.Controls.Add(this.lblBaudRate);
            this.gbPreferences.ForeColor = System.Drawing.Color.White;
            this.gbPreferences.Location = new System.Drawing.Point(13, 127);
            this.gbPreferences.Margin = new System.Windows.Forms.Padding(4);
            this.gbPreferences.Name = "gbPreferences";
            this.gbPreferences.Padding = new System.Windows.Forms.Padding(4);
            this.gbPreferences.Size = new System.Drawing.Size(339, 176);
            this.gbPreferences.TabIndex = 2;
            this.gbPreferences.TabStop = false;
            this.gbPreferences.Text = "Настройки интерфейса:";
            // 
            // chkUseAlarmBit
            // 
            this.chkUseAlarmBit.AutoSize = true;
            this.chkUseAlarmBit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseAlarmBit.Location = new System.Drawing.Point(33, 140);
            this.chkUseAlarmBit.Name = "chkUseAlarmBit";
            this.chkUseAlarmBit.Size = new System.Drawing.Size(190, 20);
            this.chkUseAlarmBit.TabIndex = 8;
            this.chkUseAlarmBit.Text = "Использовать ALARM-бит  ";
            this.chkUseAlarmBit.UseVisualStyleBackColor = true;
            // 
            // nudNetAddress
            // 
            this.nudNetAddress.Location = new System.Drawing.Point(210, 21);
            this.nudNetAddress.Margin = new System.Windows.Forms.Padding(4);
            this.nudNetAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudNetAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNetAddress.Name = "nudNetAddress";
            this.nudNetAddress.Size = new System.Drawing.Size(49, 22);
            this.nudNetAddress.TabIndex = 1;
            this.nudNetAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.Items.AddRange(new object[] {
            "ASCII",
            "BCD",
            "MODBUS RTU"});
            this.cmbProtocol.Location = new System.Drawing.Point(210, 49);
            this.cmbProtocol.Margin = new System.Windows.Forms.Padding(4);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(112, 24);
            this.cmbProtocol.TabIndex = 2;
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Items.AddRange(new object[] {
            "19200",
            "28800",
            "38400",
            "57600",
            "76800",
            "115200",
            "230400",
            "500000"});
            this.cmbBaudRate.Location = new System.Drawing.Point(210, 81);
            this.cmbBaudRate.Margin = new System.Windows.Forms.Padding(4);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(96, 24);
            this.cmbBaudRate.TabIndex = 3;
            // 
            // nudDataCapacity
            // 
            this.nudDataCapacity.Location = new System.Drawing.Point(210, 113);
            this.nudDataCapacity.Margin = new System.Windows.Forms.Padding(4);
            this.nudDataCapacity.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudDataCapacity.Name = "nudDataCapacity";
            this.nudDataCapacity.Size = new System.Drawing.Size(49, 22);
            this.nudDataCapacity.TabIndex = 4;
            this.nudDataCapacity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(14, 9);
            this.lblInstruction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(340, 64);
            this.lblInstruction.TabIndex = 9;
            this.lblInstruction.Text = "Введите настройки COM-интерфейса. Затем, вставьте \r\nв разъем \"Выход\" специальную з" +
    "аглушку. Выключите,\r\nпотом включите питание интерфейса. Нажмите кнопку\r\n\"Програ" +
    "ммировать\".";
            // 
            // sbtnExit
            // 
            this.sbtnExit.AutoSize = true;
            this.sbtnExit.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnExit.ForeColor = System.Drawing.Color.White;
            this.sbtnExit.Location = new System.Drawing.Point(297, 307);
            this.sbtnExit.Name = "sbtnExit";
            this.sbtnExit.OffColor = System.Drawing.Color.White;
            this.sbtnExit.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnExit.Size = new System.Drawing.Size(56, 18);
            this.sbtnExit.TabIndex = 10;
            this.sbtnExit.Text = "Выход";
            this.sbtnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // sbtnProgram
            // 
            this.sbtnProgram.AutoSize = true;
            this.sbtnProgram.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sbtnProgram.ForeColor = System.Drawing.Color.White;
            this.sbtnProgram.Location = new System.Drawing.Point(12, 307);
            this.sbtnProgram.Name = "sbtnProgram";
            this.sbtnProgram.OffColor = System.Drawing.Color.White;
            this.sbtnProgram.OnColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.sbtnProgram.Size = new System.Drawing.Size(143, 18);
            this.sbtnProgram.TabIndex = 11;
            this.sbtnProgram.Text = "Программировать";
            this.sbtnProgram.Click += new System.EventHandler(this.btnProgram_Click);
            // 
            // ProgramInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(365, 333);
            this.Controls.Add(this.sbtnProgram);
            this.Controls.Add(this.sbtnExit);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.gbPreferences);
            this.Controls.Add(this.cmbPorts);
            this.Controls.Add(this.lblPortName);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "ProgramInterface";
            this.Text = "Программировать интерфейс";
            this.gbPreferences.ResumeLayout(false);
            this.gbPreferences.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNetAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataCapacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.Label lblNetAddress;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblDataCapacity;
        private System.Windows.Forms.GroupBox gbPreferences;
        private System.Windows.Forms.NumericUpDown nudDataCapacity;
        private System.Windows.Forms.ComboBox cmbBaudRate;
        private System.Windows.Forms.NumericUpDown nudNetAddress;
        private System.Windows.Forms.ComboBox cmbProtocol;
        private System.Windows.Forms.Label lblInstruction;
        private System.Windows.Forms.CheckBox chkUseAlarmBit;
        private SkifButton sbtnExit;
        private SkifButton sbtnProgram;
    }
}
