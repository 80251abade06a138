/*
 * A readout window for one ЛИР-940P encoder, built on EncoderOutput. The constructor builds a
 * title prefix from the encoder type and addresses, then registers six coordinate kinds, with the
 * absolute one selected. The ">0" label and the Backspace key zero the shown coordinate by sending
 * a drop command to the encoder's interface, and Escape closes the window. The window title
 * follows the selected coordinate's name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir940P;

namespace OBLEMEX.Skif
{
	public class Lir940PLed : EncoderOutput
	{
		/// <summary>
		/// Title prefix built once in the constructor. For example, an angular encoder 2 on
		/// interface 1 gives "Угловой преобразователь 2 PCI1".
		/// </summary>
		private string	name;
		private System.Windows.Forms.Label lblDrop;
		private System.ComponentModel.IContainer components;
		
		public Lir940PLed(IEncoderView encoderView)
			: base(encoderView)
		{
			InitializeComponent();
			IEncoder enc = encoderView.Encoder;
			name = string.Format("{0} преобразователь {1} PCI{2}", enc.EncoderType == EncoderType.Angular ? "Угловой" : "Линейный",
			                     enc.Address, enc.Interface.Address);
			SetupCoordinates();
			
			// The drop label uses the base class's hover handlers for output buttons.
			lblDrop.MouseEnter += OnOutputButtonMouseEnter;
			lblDrop.MouseLeave += OnOutputButtonMouseLeave;
		}

		private void	SetupCoordinates()
		{
			// Subscribed before any coordinate is added or selected, so a name change raised by
			// that setup already reaches the title.
			EncoderLed.CoordinateNameChanged += OnCoordinateNameChanged;
			AddCoordinate("Абсолютная", Lir940PEncoder.AbsolutePointKey);
			AddCoordinate("Относительная", Lir940PEncoder.RelativePointKey);
			AddCoordinate("Абсолютная референтная", Lir940PEncoder.AbsoluteReferencePointKey);
			AddCoordinate("Относительная референтная", Lir940PEncoder.RelativeReferencePointKey);
			AddCoordinate("Абсолютная внешняя", Lir940PEncoder.AbsoluteExternalPointKey);
			AddCoordinate("Относительная внешняя", Lir940PEncoder.RelativeExternalPointKey);
			SelectCoordinate(Lir940PEncoder.AbsolutePointKey);
		}
		
		/// <summary>
		/// The command is sent to the encoder's own interface and carries the encoder's address.
		/// </summary>
		private	void	DropPoint()
		{
			// Absolute, absolute reference and absolute external zero through DropAbsolutePointCommandKey; every
			// other coordinate zeroes through DropRelativePointCommandKey.
			if ((View.CoordinateKey == Lir940PEncoder.AbsoluteExternalPointKey) ||
			    (View.CoordinateKey == Lir940PEncoder.AbsolutePointKey) ||
			    (View.CoordinateKey == Lir940PEncoder.AbsoluteReferencePointKey))
				View.Encoder.Interface.ExecuteCommand(Lir940PInterface.DropAbsolutePointCommandKey, View.Encoder.Address);
			else
				View.Encoder.Interface.ExecuteCommand(Lir940PInterface.DropRelativePointCommandKey, View.Encoder.Address);
		}

		void btnDropCoordinate_Click(object sender, EventArgs e)
		{
			DropPoint();
        }
		private void LIR940PLed_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
				this.Close();
				return;
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Back) {
				DropPoint();
			}
		}

		private void	OnCoordinateNameChanged(object sender, EventArgs args)
		{
			// For example: "Угловой преобразователь 2 PCI1 - Абсолютная".
			Text = name + " - " + EncoderLed.CoordinateName;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		void InitializeComponent()
		{
			this.lblDrop = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDrop
			// 
			this.lblDrop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(141)))), ((int)(((byte)(204)))));
			this.lblDrop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
			                                            ((byte)(204)));
			this.lblDrop.ForeColor = System.Drawing.Color.White;
			this.lblDrop.Location = new System.Drawing.Point(362, 31);
			this.lblDrop.Name = "lblDrop";
			this.lblDrop.Size = new System.Drawing.Size(26, 78);
			this.lblDrop.TabIndex = 2;
			this.lblDrop.Text = ">0";
			this.lblDrop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDrop.Click += new System.EventHandler(this.btnDropCoordinate_Click);
			// 
			// Lir940PLed
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 140);
			this.Controls.Add(this.lblDrop);
			this.Name = "Lir940PLed";
			this.Text = "Датчик";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LIR940PLed_KeyDown);
			this.Controls.SetChildIndex(this.lblDrop, 0);
			this.ResumeLayout(false);
		}
	}
}
