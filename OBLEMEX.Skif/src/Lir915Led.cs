/*
 * Shows one encoder's reading in a small window and lets the user zero the selected coordinate.
 * The constructor builds a title prefix from the encoder's type and addresses, registers three
 * coordinate kinds with the base output form and selects the absolute one. A click on the ">0"
 * label or the Backspace key sends a reset command through the encoder's interface. The absolute
 * and reference coordinates share the absolute reset command, while the relative coordinate has
 * its own. A timeout from the interface becomes a message box instead of an exception.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir915;

namespace OBLEMEX.Skif
{
    public class Lir915Led : EncoderOutput
    {
        #region Fields

        /// <summary>
        /// Label that works as the reset button; its click goes to btnDropCoordinate_Click.
        /// </summary>
        private Label lblDrop;
        /// <summary>
        /// Title prefix built once in the constructor; OnCoordinateNameChanged appends the
        /// coordinate name to it.
        /// </summary>
        private string name;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on explicit disposal; with disposing false just the
            // base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDrop = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDrop
            // 
            this.lblDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
            this.lblDrop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDrop.ForeColor = System.Drawing.Color.White;
            this.lblDrop.Location = new System.Drawing.Point(362, 29);
            this.lblDrop.Name = "lblDrop";
            this.lblDrop.Size = new System.Drawing.Size(26, 88);
            this.lblDrop.TabIndex = 3;
            this.lblDrop.Text = ">0";
            this.lblDrop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDrop.Click += new System.EventHandler(this.btnDropCoordinate_Click);
            // 
            // Lir915Led
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Controls.Add(this.lblDrop);
            this.Name = "Lir915Led";
            this.Text = "Датчик";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InterfaceLed_KeyDown);
            this.Controls.SetChildIndex(this.lblDrop, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors and Destructor

        public Lir915Led(IEncoderView encoderView)
            : base(encoderView)
        {
            InitializeComponent();
            var encoder = encoderView.Encoder;
            // For an angular encoder at address 2 on interface address 3 this gives "Угловой
            // преобразователь 2 COM3".
            name = string.Format("{0} преобразователь {1} COM{2}",
                encoder.EncoderType == EncoderType.Angular ? "Угловой" : "Линейный", encoder.Address, encoder.Interface.Address);
            SetupCoordinates();

            lblDrop.MouseEnter += OnOutputButtonMouseEnter;
            lblDrop.MouseLeave += OnOutputButtonMouseLeave;
        }

        #endregion

        #region Private Methods

        private void SetupCoordinates()
        {
            // Subscribed before the coordinates are added and selected, so any name change those
            // calls raise already updates the title.
            EncoderLed.CoordinateNameChanged += OnCoordinateNameChanged;
            AddCoordinate("Абсолютная", Lir915Encoder.AbsolutePointKey);
            AddCoordinate("Относительная", Lir915Encoder.RelativePointKey);
            AddCoordinate("Последняя референтная", Lir915Encoder.ReferencePointKey);
            SelectCoordinate(Lir915Encoder.AbsolutePointKey);
        }

        private void DropPoint()
        {
            // The reference coordinate is reset with the absolute command, the same as the
            // absolute coordinate.
            if (View.CoordinateKey == Lir915Encoder.AbsolutePointKey
                || View.CoordinateKey == Lir915Encoder.ReferencePointKey)
            {
                View.Encoder.Interface.ExecuteCommand(Lir915Interface.DropAbsolutePointCommandKey, View.Encoder.Address);
            }
            else
            {
                View.Encoder.Interface.ExecuteCommand(Lir915Interface.DropRelativePointCommandKey, View.Encoder.Address);
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Escape closes the window, and Backspace does the same as clicking the reset label.
        /// </summary>
        private void InterfaceLed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Back)
            {
                btnDropCoordinate_Click(sender, e);
            }
        }

        private void btnDropCoordinate_Click(object sender, EventArgs e)
        {
            // Only TimeoutException is caught; any other failure of the command passes to the
            // caller.
            try
            {
                DropPoint();
            }
            catch (System.TimeoutException)
            {
                MessageBox.Show(this, "Интерфейс не отвечает на запрос.", string.Format("{0} - Запрос прерван", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void OnCoordinateNameChanged(object sender, EventArgs args)
        {
            // Example: "Угловой преобразователь 2 COM3 - " followed by the current coordinate
            // name.
            Text = name + " - " + EncoderLed.CoordinateName;
        }
        #endregion
    }
}
