using System.Windows.Forms;
using OBLEMEX.Interfaces.Lir941P;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Диалог добавления абсолютного преобразователя к плате ЛИР-941P: тип, дискретность и разъем
	/// как для ЛИР-940P, плюс разрядность, частота и пауза опроса SSI и управление каналом.
	/// </summary>
	public class AddLir941PEncoderDialog : AddLir940PEncoderDialog
	{
		private NumericUpDown nudCapacity;
		private NumericUpDown nudPlacesForRotation;
		private NumericUpDown nudClockRate;
		private NumericUpDown nudPauseRate;
		private ComboBox cmbQuestioning;
		private CheckBox chkUseAlarmBit;
		private CheckBox chkSSIMode;
		private CheckBox[] chkExternalSignals = new CheckBox[4];

		public AddLir941PEncoderDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			int top = cmbAddress.Bottom + 8;
			this.nudCapacity = AddRow("Разрядность:", new NumericUpDown { Minimum = 1, Maximum = 31, Value = 16 }, ref top);
			this.nudPlacesForRotation = AddRow("Разрядов на кол. об.:", new NumericUpDown { Maximum = 30 }, ref top);
			// Частота платы 16500 кГц делится на (делитель + 1), пауза - в тактах по 1/33 мкс.
			this.nudClockRate = AddRow("Делитель частоты:", new NumericUpDown { Maximum = ushort.MaxValue, Value = 10 }, ref top);
			this.nudPauseRate = AddRow("Пауза (такты):", new NumericUpDown { Maximum = ushort.MaxValue, Value = 66 }, ref top);
			this.cmbQuestioning = AddRow("Опрос:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, ref top);
			this.cmbQuestioning.Items.AddRange(new object[] { "однократный", "непрерывный" });
			this.cmbQuestioning.SelectedIndex = 1;
			this.chkUseAlarmBit = AddRow("ALARM-бит:", new CheckBox(), ref top);
			this.chkSSIMode = AddRow("16-ти разр. SSI:", new CheckBox(), ref top);
			FlowLayoutPanel flpExternalSignals = AddRow("Внешний сигнал:", new FlowLayoutPanel(), ref top);
			for (int i = 0; i < chkExternalSignals.Length; i++)
			{
				chkExternalSignals[i] = new CheckBox { Text = (i + 1).ToString(), Width = 26, Margin = new Padding(0) };
				flpExternalSignals.Controls.Add(chkExternalSignals[i]);
			}
			// Кнопки, привязанные к низу окна, встают под добавленные строки.
			foreach (Control control in this.Controls)
				if ((control.Anchor & AnchorStyles.Bottom) != 0)
					control.Top = top + 4;
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, top + 4 + cmbAddress.Height + 8);
			this.Name = "AddLir941PEncoderDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Добавляет строку с подписью и полем под полями диалога ЛИР-940P.
		/// </summary>
		private T AddRow<T>(string label, T control, ref int top) where T : Control
		{
			this.Controls.Add(new Label { Text = label, AutoSize = true, Location = new System.Drawing.Point(lblAddress.Left, top + 2) });
			control.Location = new System.Drawing.Point(cmbAddress.Left, top);
			control.Width = this.ClientSize.Width - cmbAddress.Left - 12;
			control.Height = cmbAddress.Height;
			this.Controls.Add(control);
			top += cmbAddress.Height + 8;
			return control;
		}

		/// <summary>
		/// Параметры преобразователя для добавления в формате строки ключ-значение: строка
		/// диалога ЛИР-940P и настройки канала платы.
		/// </summary>
		public new string EncoderToAdd
		{
			get
			{
				if (base.EncoderToAdd == null)
					return null;
				Lir941PControl control = cmbQuestioning.SelectedIndex == 0 ? Lir941PControl.SingleQuestioning : Lir941PControl.ContinualQuestioning;
				if (chkSSIMode.Checked)
					control |= Lir941PControl.SSIMode;
				for (int i = 0; i < chkExternalSignals.Length; i++)
					if (chkExternalSignals[i].Checked)
						control |= (Lir941PControl)((int)Lir941PControl.PermitFirstExternalSignal << i);
				return string.Format("{0};control={1};pause_rate={2};clock_rate={3};data_capacity={4};use_alarm_bit={5};ext_capacity={6}",
					base.EncoderToAdd, control, nudPauseRate.Value, nudClockRate.Value, nudCapacity.Value, chkUseAlarmBit.Checked, nudPlacesForRotation.Value);
			}
		}
	}
}
