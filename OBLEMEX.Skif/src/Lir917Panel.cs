using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using OBLEMEX.Interfaces.Common;
using OBLEMEX.Interfaces.Lir917;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Панель управления компонентами ЛИР-917
	/// </summary>
    public sealed class Lir917Panel : LirPanel
    {
		#region поля
		/// <summary>
		/// Форма для добавления сопряжения
		/// </summary>
		private static AddLir917EncoderDialog addDialog;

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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "LIR917Window";
		}
		#endregion

		#region Конструктор
		/// <summary>
		/// Статический конструктор
		/// </summary>
		static Lir917Panel()
		{
			// Создать диалоги
			addDialog = new AddLir917EncoderDialog();
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="ifc">Интерфейс</param>
		public Lir917Panel(IInterface ifc) : base (ifc)
		{
			// Загрузить необходимое
			InitializeComponent();

            // An interface with no encoders skips the load; the list then starts empty.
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
		/// Wraps the list insert in BeginUpdate/EndUpdate so the list redraws once per added
		/// encoder.
		/// </summary>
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
		/// Загрузить доступные преобразователи одного интерфейса
		/// </summary>
		private void LoadEncoders()
		{
            foreach (IEncoder encoder in Interface) 
                AddEncoder(encoder);
		}

		/// <summary>
		/// Удалить преобразователь
		/// </summary>
		/// <param name="item">Преобразователь</param>
		protected override void RemoveEncoder(ListViewItem item)
		{
			// Требуется подтверждение
			if (MessageBox.Show(this, "Удаление преобразователя приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить данный преобразователь?", ProductName + " - Удаление преобразователя", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
                // Here the readout windows are notified before the interface removes the encoder,
                // so they still see it registered while closing.
                IEncoder encoder = (item.Tag as IEncoder);

                // Сообщаем окнам
                NotifyAboutRemove(encoder);

                // Удалить
                Interface.RemoveEncoder(encoder);
				// Удалить из интерфейса
				lstEncoders.BeginUpdate();
				// The list item is dropped only after the interface removal has returned.
				lstEncoders.Items.Remove(item);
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

			// Each call opens a new readout window on view 0 and subscribes it to EncoderRemoved,
			// so several windows can follow one encoder.
			Lir917Led ledTool = new Lir917Led(encoder.CreateView(Lir917Encoder.AbsolutePointKey));

            // Подписать окно на случай удаления преобразователя
            EncoderRemoved += ledTool.OnEncoderRemove;
            ledTool.FormClosed += delegate { EncoderRemoved -= ledTool.OnEncoderRemove; };

			// Открыть окно индикации
			ledTool.Show();
		}
		
		/// <summary>
		/// Новый преобразователь
		/// </summary>
		private ListViewItem MakeItemForList(IEncoder encoder)
		{
			ListViewItem item;

			// Any type other than Angle is listed as linear, with image 0 in LinearEncoders;
			// angular uses image 1 in AngularEncoders.
			if (encoder.EncoderType == EncoderType.Angular)
				item = new ListViewItem("Угловой преобразователь " /*плюс номер*/ + encoder.Address, 1, lstEncoders.Groups["AngularEncoders"]);
			else
				item = new ListViewItem("Линейный преобразователь " /*плюс номер*/ + encoder.Address, 0, lstEncoders.Groups["LinearEncoders"]);

			item.SubItems.Add("");
			item.SubItems.Add("Дискретность: " + encoder.Discontinuity);
            // This panel labels the connector as an address, unlike the 530 panel's connector
            // label.
            item.SubItems.Add("Адрес: " + encoder.Address);
            item.SubItems.Add("Тип преобразователя: " + (encoder.EncoderType == EncoderType.Angular ? "угловой" : "линейный"));
			item.Tag = encoder;

			return item;
		}

		/// <summary>
		/// Создать преобразователь
		/// </summary>
		protected override void CreateEncoder()
		{
			// Показать диалог
			if (addDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The dialog is static and shared between panels, so it keeps the previous entry's
				// values.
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

					// On failure the dialog is reopened by recursion until the user cancels or
					// creation succeeds.
					CreateEncoder();
				}
			}
		}

		/// <summary>
		/// Показать заголовок панели
		/// </summary>
		protected override void ShowDefaultInfo()
		{
			UltraExplorerBarItemsCollection desc = ebPanel.Groups["Details"].Items;
			desc.Clear();
            desc.Add("Desc", "ЛИР-917/ЛИР-17И");
			desc.Add(UltraExplorerBarExtensions.Separator);
			// The interface address is shown as a plain number, without a port prefix.
			desc.Add("Address", "Номер: " + Interface.Address);
		}
		#endregion
		#endregion методы



        #region свойства
        #endregion свойства
	}
}
