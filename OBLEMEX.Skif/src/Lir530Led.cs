/*
 * Display window for one encoder on a COM-port interface. It shows a single current coordinate and
 * zeroes that point when the side label is clicked or Backspace is pressed; Escape closes the
 * window. The inherited EncoderOutput does the display, and this class only adds the coordinate,
 * the title and the zero command.
 */
using System;
using System.Windows.Forms;

using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir530;

namespace OBLEMEX.Skif
{
    /// <summary>
    /// Окно индикации преобразователя ЛИР-530: одна координата, обнуление в текущей точке.
    /// </summary>
    public class Lir530Led : EncoderOutput
    {
        private Label lblDrop;
        private string name;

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
            // Lir530Led
            // 
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Controls.Add(this.lblDrop);
            this.Name = "Lir530Led";
            this.Text = "Датчик";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InterfaceLed_KeyDown);
            this.Controls.SetChildIndex(this.lblDrop, 0);
            this.ResumeLayout(false);
        }

        public Lir530Led(IEncoderView encoderView)
            : base(encoderView)
        {
            InitializeComponent();
            var encoder = encoderView.Encoder;
            // Title prefix: for example, an angular encoder at address 2 on interface address 3
            // gives "Угловой преобразователь 2 COM3", and the coordinate name is appended on each
            // change.
            name = string.Format("{0} преобразователь {1} COM{2}",
                encoder.EncoderType == EncoderType.Angular ? "Угловой" : "Линейный", encoder.Address, encoder.Interface.Address);
            EncoderLed.CoordinateNameChanged += OnCoordinateNameChanged;
            AddCoordinate("Текущая", Lir530Encoder.OutputPointKey);
            SelectCoordinate(Lir530Encoder.OutputPointKey);

            lblDrop.MouseEnter += OnOutputButtonMouseEnter;
            lblDrop.MouseLeave += OnOutputButtonMouseLeave;
        }

        private void DropPoint()
        {
            // The interface, not the encoder, runs the command; the encoder's address tells it
            // which encoder to zero.
            View.Encoder.Interface.ExecuteCommand(Lir530Interface.DropCurrentPointCommandKey, View.Encoder.Address);
        }

        private void InterfaceLed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            if (e.KeyCode == Keys.Back)
                DropPoint();
        }

        private void btnDropCoordinate_Click(object sender, EventArgs e)
        {
            DropPoint();
        }

        private void OnCoordinateNameChanged(object sender, EventArgs args)
        {
            Text = name + " - " + EncoderLed.CoordinateName;
        }
    }
}
