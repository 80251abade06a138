using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir941P;

namespace OBLEMEX.Skif
{
	public class Lir941PLed : EncoderOutput
	{
		/// <summary>
		/// Необходимая переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblDrop;

		/// <summary>
		/// Очистить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Код, автоматически созданный конструктором форм Windows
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
			this.lblDrop.Location = new System.Drawing.Point(362, 31);
			this.lblDrop.Name = "lblDrop";
			this.lblDrop.Size = new System.Drawing.Size(26, 78);
			this.lblDrop.TabIndex = 2;
			this.lblDrop.Text = ">0";
			this.lblDrop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDrop.Click += new System.EventHandler(this.btnDropCoordinate_Click);
			// 
			// Lir941PLed
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 140);
			this.Controls.Add(this.lblDrop);
			this.Name = "Lir941PLed";
			this.Text = "Lir941PLed";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AbsLIR940PLed_KeyDown);
			this.Controls.SetChildIndex(this.lblDrop, 0);
			this.ResumeLayout(false);

		}
		#endregion

		string name;
		/// <summary>
		/// Создает новый экземпляр <see cref="Lir941PLed"/> для указанного преобразователя.
		/// </summary>
		/// <param name="encoderView">Преобразователь.</param>
		public Lir941PLed(OBLEMEX.Interfaces.Common.IEncoderView encoderView) : base(encoderView)
		{
			InitializeComponent();
			IEncoder encoder = encoderView.Encoder;
			// Example: an angular encoder at address 2 on interface address 1 gives "Угловой
			// преобразователь 2 PCI1"; any other encoder type is labelled "Линейный".
			name = string.Format("{0} преобразователь {1} PCI{2}",
				encoder.EncoderType == EncoderType.Angular ? "Угловой" : "Линейный",
				encoder.Address,
				encoder.Interface.Address);

			SetupCoordinates();

			lblDrop.MouseEnter += OnOutputButtonMouseEnter;
			lblDrop.MouseLeave += OnOutputButtonMouseLeave;
		}

		/// <summary>
		/// The board zeroes all coordinates of the encoder at once: each shows "No point" until it
		/// is read or latched again.
		/// </summary>
		void btnDropCoordinate_Click(object sender, EventArgs e)
		{
			View.Encoder.Interface.ExecuteCommand(Lir941PInterface.DropCoordinatesCommandKey, View.Encoder.Address);
		}

		void SetupCoordinates()
		{
			// Subscribed before the coordinates are added and one is selected, so the caption is
			// already updated by the initial selection.
			EncoderLed.CoordinateNameChanged += new EventHandler(OnCoordinateNameChanged);
			AddCoordinate("Абсолютная", Lir941PEncoder.AbsolutePointKey);
			AddCoordinate("1-ая внешняя", Lir941PEncoder.FirstExternalPointKey);
			AddCoordinate("2-ая внешняя", Lir941PEncoder.SecondExternalPointKey);
			AddCoordinate("3-я внешняя", Lir941PEncoder.ThirdExternalPointKey);
			AddCoordinate("4-ая внешняя", Lir941PEncoder.FourthExternalPointKey);
			SelectCoordinate(Lir941PEncoder.AbsolutePointKey);
		}

		/// <summary>
		/// Escape closes the readout window.
		/// </summary>
		void AbsLIR940PLed_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		void OnCoordinateNameChanged(object sender, EventArgs args)
		{
			// The caption is the fixed encoder description followed by the name of the currently
			// selected coordinate.
			Text = name + " - " + EncoderLed.CoordinateName;
		}
	}
}
