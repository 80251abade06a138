using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir530;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Панель управления компонентами ЛИР-530
	/// </summary>
    public sealed class Lir530Panel : LirPanel
    {
		#region поля
		/// <summary>
		/// Форма для добавления сопряжения
		/// </summary>
		private static AddLir530EncoderDialog addDialog;

		/// <summary>
		/// Требуется для поддержки конструктора
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion



        #region методы

        /// <summary>
        /// Очистка используемых ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором форм Windows
		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lir530Panel));
			this.SuspendLayout();
			// 
			// Lir530Panel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(642, 516);
			this.MinimumSize = new System.Drawing.Size(450, 450);
			this.Name = "LIR917Window";
			this.Text = "Индикация";
			this.ResumeLayout(false);
		}
		#endregion

		#region Конструктор
		/// <summary>
		/// Статический конструктор
		/// </summary>
		static Lir530Panel()
		{
			// Создать диалоги
			addDialog = new AddLir530EncoderDialog();
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="ifc">Интерфейс</param>
		public Lir530Panel(IInterface ifc) : base (ifc)
		{
			// Загрузить необходимое
			InitializeComponent();

			// An interface with no encoders skips the load; the list then starts empty and only
			// the details group is filled.
			if (ifc.Count != 0)
				LoadEncoders();

			// Скрыть необязательные пункты (время задержки)
			MakeOptionalItemsVisible(false);

			// Показать инфо
			ShowDefaultInfo();
		}
		#endregion

		#region Преобразователи
		/// <summary>
		/// Загрузить доступные преобразователи одного интерфейса
		/// </summary>
		private void LoadEncoders()
		{
			foreach (IEncoder encoder in Interface)
				AddEncoder(encoder);
		}

		/// <summary>
		/// Новый преобразователь
		/// </summary>
		/// <param name="encoder">Преобразователь, соответствующий списку</param>
		private ListViewItem MakeItemForList(IEncoder encoder)
		{
			ListViewItem item;

			// Any type other than Angle is shown as linear, in group LinearEncoders with image
			// index 0; angular uses image 1.
			if (encoder.EncoderType == EncoderType.Angular)
				item = new ListViewItem("Угловой преобразователь " /*плюс номер*/ + encoder.Address, 1, lstEncoders.Groups["AngularEncoders"]);
			else
				item = new ListViewItem("Линейный преобразователь " /*плюс номер*/ + encoder.Address, 0, lstEncoders.Groups["LinearEncoders"]);

			// The empty first subitem keeps the detail columns aligned with the list's column
			// layout.
			item.SubItems.Add("");
			item.SubItems.Add("Дискретность: " + encoder.Discontinuity);
			item.SubItems.Add("Разъем индикации: " + encoder.Address);
			item.SubItems.Add("Тип преобразователя: " + (encoder.EncoderType == EncoderType.Angular ? "угловой" : "линейный"));
			item.Tag = encoder;

			return item;
		}

		/// <summary>
		/// Добавить преобразователь
		/// </summary>
		/// <param name="encoder">Преобразователей</param>
		private void AddEncoder(IEncoder encoder)
		{
			// Создать элемент
			ListViewItem item = MakeItemForList(encoder);

			// Добавляем элемент в список преобразователей
			lstEncoders.BeginUpdate();
			lstEncoders.Items.Add(item);
			lstEncoders.EndUpdate();
		}

		/// <summary>
		/// Создать преобразователь
		/// </summary>
		protected override void CreateEncoder()
		{
			// Показать диалог
			if (addDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The dialog is static and shared by every panel of this type, so it still holds
				// the values from the previous addition.
				string encInfo = addDialog.EncoderToAdd;

				try
				{
					// Создать преобразователь
					IEncoder encoder = Interface.CreateEncoder(encInfo);

					// Добавить в список измерителей
					AddEncoder(encoder);
				}
				catch (InitializationException x)
				{
					MessageBox.Show(this, x.Message, ProductName + " - Сбой при инициализации", MessageBoxButtons.OK, MessageBoxIcon.Stop);

					// After a failed initialization the dialog is shown again by recursion, so the
					// user can correct the entry; each further failure adds a stack frame until
					// the user cancels or creation succeeds.
					CreateEncoder();
				}
			}
		}

		/// <summary>
		/// Удалить преобразователь
		/// </summary>
		/// <param name="encoder">Преобразователь</param>
		protected override void RemoveEncoder(ListViewItem encoder)
		{
			// Требуется подтверждение
			if (MessageBox.Show(this, "Удаление преобразователя приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить данный преобразователь?", ProductName + " - Удаление преобразователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
                // Tag carries the encoder set in MakeItemForList; removal from the interface
                // happens before open windows are notified, the reverse of the order in
                // Lir917Panel.
                IEncoder encToRemove = (encoder.Tag as IEncoder);

                // Удалить
                Interface.RemoveEncoder(encToRemove);

                // Сообщаем окнам
                NotifyAboutRemove(encToRemove);

				// Удалить из интерфейса
				// Mono keeps a grouped list's focus as a display position: unfocus the row first.
				encoder.Focused = false;
				lstEncoders.BeginUpdate();
				// The list item is removed last, after the interface and the readout windows have
				// dropped the encoder.
				lstEncoders.Items.Remove(encoder);
				lstEncoders.EndUpdate();
			}
		}

		/// <summary>
		/// Открыть окно индикации для преобразователя
		/// </summary>
		/// <param name="item">Параметры преобразователя</param>
		protected override void OpenEncoderWindow(ListViewItem item)
		{
			IEncoder encoder = item.Tag as IEncoder;

			// The readout window gets view number 0 of the encoder; each call opens a new window
			// even if one is already open.
			Lir530Led ledTool = new Lir530Led(encoder.CreateView(Lir530Encoder.OutputPointKey));

			// Подписать окно на случай удаления преобразователя
			EncoderRemoved += ledTool.OnEncoderRemove;
			ledTool.FormClosed += delegate { EncoderRemoved -= ledTool.OnEncoderRemove; };

			// Открыть окно индикации
			ledTool.Show();
		}
		#endregion Преобразователи

		/// <summary>
		/// Показать заголовок панели
		/// </summary>
		protected override void ShowDefaultInfo()
		{
			UltraExplorerBarItemsCollection desc = ebPanel.Groups["Details"].Items;
			desc.Clear();
			desc.Add("Desc", "ЛИР-530, 520, 510");
			desc.Add(UltraExplorerBarExtensions.Separator);
			// The port is shown as COM plus the interface address, e.g. address 3 gives COM3; the
			// speed text is fixed and not read from the interface.
			desc.Add("Port", "Порт: COM" + Interface.Address);
			desc.Add("Speed", "Скорость: 9.6 Кбит/с");
		}
		#endregion методы



        #region свойства
        #endregion свойства
	}
}
