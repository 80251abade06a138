/*
 * Holds the configured interfaces of one project, the encoders each one carries, and one panel per
 * interface in the lower pane of the split container. Open reads a binary file that maps interface
 * initialization strings to encoder strings, then rebuilds each interface through CreateInterface
 * and its encoders through CreateEncoder. Save writes the same dictionary, built from
 * LirFramework.Current. New and Open first call Close and go on only if no ProjectClosing handler
 * cancelled it. Close stops updating, disposes every panel, clears the framework, unlocks
 * resources and raises ProjectClosed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using OBLEMEX.Framework;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
	/// <summary>
	/// Проект, в котором хранятся сконфигурированные интерфейсы.
	/// </summary>
	public partial class Project : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Close resets both fields to empty, and an empty name makes ProjectName return "нет".
		/// </summary>
		string location    = string.Empty;
		string name        = string.Empty;
		bool   isOpen      = false;

		/// <summary>
		/// A single dialog instance is reused by every AddInterface call.
		/// </summary>
		AddDeviceDialog    addDialog = new AddDeviceDialog();
		/// <summary>
		/// Holds at most one panel per interface, because OpenInterfacePanel looks up an existing
		/// one by interface reference before creating another. Each panel is also a child of
		/// spPanels.Panel2.
		/// </summary>
		List<LirPanel>     panels    = new List<LirPanel>();

		/// <summary>
		/// Создает новый экземпляр <see cref="Project"/>.
		/// </summary>
		public Project()
		{
			InitializeComponent();
		}


		#region Атрибуты проекта (имя/путь)
		/// <summary>
		/// Возвращает или задает имя файла проекта.
		/// Имя без расширения: например, для проекта "ирендето.re" имя файла проекта <see cref="ProjectName"/> будет равно "ирендето".
		/// </summary>
		public string ProjectName
		{
			// Open and Save assign FileInfo.Name, so for c:\p\a.re this property holds "a.re".
			get { return name == string.Empty ? "нет" : name; }
			set { name = value; }
		}

		/// <summary>
		/// Возвращает или задает путь к файлу проекта. Например, для проекта "c:\projects\ирендето.re" <see cref="ProjectLocation"/> будет равен "c:\projects".
		/// </summary>
		public string ProjectLocation
		{
			get { return location; }
			set { location = value; }
		}

		/// <summary>
		/// Определяет, открыт ли данный проект.
		/// </summary>
		public bool IsOpen { get { return isOpen; } }
		#endregion



		#region Проект (закрытие/сохранение/загрузка)
		/// <summary>
		/// Происходит перед закрытием проекта.
		/// </summary>
		[Description("Происходит перед закрытием проекта.")]
		public event CancelEventHandler ProjectClosing;
		/// <summary>
		/// Every handler gets the same args, so any one of them setting Cancel keeps Close from
		/// closing the project.
		/// </summary>
		void NotifyProjectClosing(CancelEventArgs args)
		{
			if (ProjectClosing != null)
			{
				ProjectClosing(this, args);
			}
		}


		/// <summary>
		/// Возникает после удаления интерфейса в проекте.
		/// </summary>
		[Description("Возникает после удаления интерфейса в проекте.")]
		public event InterfaceEventHandler InterfaceRemoved;
		void NotifyInterfaceRemoved(OBLEMEX.Interfaces.Common.IInterface ifc)
		{
			if (InterfaceRemoved != null)
			{
				InterfaceRemoved(this, ifc);
			}
		}


		/// <summary>
		/// Возникает после добавления интерфейса в проект.
		/// </summary>
		[Description("Возникает после добавления интерфейса в проект.")]
		public event InterfaceEventHandler InterfaceAdded;
		void NotifyInterfaceAdded(OBLEMEX.Interfaces.Common.IInterface ifc)
		{
			if (InterfaceAdded != null)
			{
				InterfaceAdded(this, ifc);
			}
		}


		/// <summary>
		/// Происходит после закрытия проекта.
		/// </summary>
		[Description("Происходит после закрытия проекта.")]
		public event EventHandler ProjectClosed;
		void NotifyProjectClosed()
		{
			if (ProjectClosed != null)
			{
				ProjectClosed(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// Происходит после открытия проекта.
		/// </summary>
		[Description("Происходит после открытия проекта.")]
		public event EventHandler ProjectOpened;
		void NotifyProjectOpened()
		{
			if (ProjectOpened != null)
			{
				ProjectOpened(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Создает новый проект.
		/// </summary>
		/// <returns>Возвращает <c>true</c>, если проект был создан. В противном случае <c>false</c>.</returns>
		public bool New()
		{
			// A cancelled Close leaves isOpen true, so the check below skips setup and New returns
			// false.
			if (isOpen) Close();
			if (!isOpen)
			{
				UserInterfaceController.Current.StartUpdating();
				LirFramework.Current.StartUpdating();
				// A new project has no panels yet, so the lower pane stays collapsed until
				// ShowPanel opens it.
				spPanels.Panel2Collapsed = true;
				isOpen = true;
			}
			return isOpen;
		}

		/// <summary>
		/// Закрывает проект и освобождает все связанные с ним ресурсы.
		/// </summary>
		/// <returns>Возвращает <c>true</c>, если проект был закрыт. В противном случае <c>false</c>.</returns>
		public bool Close()
		{
			if (isOpen)
			{
				CancelEventArgs args = new CancelEventArgs();
				NotifyProjectClosing(args);
				if (!args.Cancel)
				{
					UserInterfaceController.Current.StopUpdating();
					LirFramework.Current.StopUpdating();

					// RemovePanel removes entries from panels, so iterating a copy keeps the
					// foreach from failing on a changed collection.
					List<LirPanel> pnls = new List<LirPanel>(panels);
					foreach (LirPanel panel in pnls)
					{
						RemovePanel(panel);
					}
					LirFramework.Current.Clear();
					SystemResources.UnlockAllResources();
					name     = string.Empty;
					location = string.Empty;
					isOpen   = false;
					iPanel.RefreshProjectInfo();
					NotifyProjectClosed();
				}
			}
			// Also returns true when nothing was open to begin with.
			return !isOpen;
		}
		/// <summary>
		/// Открывает проект и загружает его в память.
		/// </summary>
		/// <remarks>
		/// Если файл не найден, все остается без изменении.
		/// </remarks>
		/// <param name="path">Имя файла проекта (с расширением .re).</param>
		public void Open(string path)
		{
			// A missing file leaves everything unchanged, including a project that is already
			// open.
			if (File.Exists(path))
			{
				if (isOpen) Close();
				if (!isOpen)
				{
					Dictionary<string, string[]> info = new Dictionary<string, string[]>();
					BinaryFormatter bf;
					using (FileStream fs = File.OpenRead(path))
					{
						bf = new BinaryFormatter();
						// Only the types listed in ProjectInfoBinder may be read; any other type
						// aborts Deserialize with a SerializationException, which Open does not
						// catch.
						bf.Binder = new ProjectInfoBinder();
						info = (Dictionary<string, string[]>)bf.Deserialize(fs);
					}
					foreach (KeyValuePair<string, string[]> kvp in info)
					{
						// On an InitializationException, CreateInterface shows a message and
						// returns null. That entry's encoders are then skipped and loading goes on
						// with the next interface.
						OBLEMEX.Interfaces.Common.IInterface ifc = CreateInterface(kvp.Key);
						if (ifc != null)
						{
							SystemResources.LockResource(ifc);
							foreach (string encStr in kvp.Value)
							{
								ifc.CreateEncoder(encStr);
							}
						}
					}

					// For c:\p\a.re this gives location c:\p and name a.re.
					FileInfo fi  = new FileInfo(path);
					ProjectLocation = fi.DirectoryName;
					ProjectName     = fi.Name;

					// Updating starts only after every interface and encoder from the file exists,
					// mirroring the order New uses.
					LirFramework.Current.StartUpdating();
					UserInterfaceController.Current.StartUpdating();
					isOpen = true;
					iPanel.RefreshProjectInfo();
					NotifyProjectOpened();
				}
			}
		}

		/// <summary>
		/// Пропускает при чтении файла проекта только типы, из которых состоит его содержимое.
		/// </summary>
		sealed class ProjectInfoBinder : SerializationBinder
		{
			/// <summary>
			/// The comparer's type is listed because a serialized Dictionary also carries its
			/// equality comparer.
			/// </summary>
			static readonly Type[] allowedTypes = new Type[]
			{
				typeof(Dictionary<string, string[]>),
				typeof(KeyValuePair<string, string[]>),
				typeof(KeyValuePair<string, string[]>[]),
				typeof(string),
				typeof(string[]),
				EqualityComparer<string>.Default.GetType()
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				// throwOnError is false, so an unknown name yields null and is rejected the same
				// way as a known type that is not on the list.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type == null || Array.IndexOf(allowedTypes, type) < 0)
				{
					throw new SerializationException("Недопустимый тип в файле проекта: " + typeName);
				}
				return type;
			}
		}

		/// <summary>
		/// Создает файл проекта по указанному адресу. Если файл с таким именем существует, — файл перезаписывается.
		/// </summary>
		/// <param name="path">Имя файла проекта (с расширением .re).</param>
		public bool Save(string path)
		{
			// Only serialization and security errors are caught and traced; other I/O exceptions
			// reach the caller.
			bool result = false;
			try
			{
				// File.Create overwrites an existing file, so a failed serialization can leave it
				// truncated.
				using (FileStream fs = File.Create(path))
				{
					BinaryFormatter bf = new BinaryFormatter();
					bf.Serialize(fs, GetInfo());

					// Location and name change only after Serialize has succeeded.
					FileInfo fi = new FileInfo(path);
					ProjectLocation = fi.DirectoryName;
					ProjectName     = fi.Name;
					iPanel.RefreshProjectInfo();
				}
				result = true;
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				Trace.WriteLine("Не удалось сохранить проект. Ошибка сериализации.");
			}
			catch (System.Security.SecurityException)
			{
				Trace.WriteLine("Не удалось сохранить проект. Ошибка безопасности доступа.");
			}
			return result;
		}

		/// <summary>
		/// Each key is an interface's ToString and each value holds its encoders' ToString strings
		/// in enumeration order. These are the strings Open passes back to CreateInterface and
		/// CreateEncoder. Two interfaces with equal strings make Add throw an ArgumentException,
		/// which Save does not catch.
		/// </summary>
		Dictionary<string, string[]> GetInfo()
		{
			Dictionary<string, string[]> info = new Dictionary<string, string[]>();
			foreach (OBLEMEX.Interfaces.Common.IInterface iface in LirFramework.Current)
			{
				List<string> encs = new List<string>(iface.Count);

				foreach (IEncoder enc in iface)
				{
					encs.Add(enc.ToString());
				}
				info.Add(iface.ToString(), encs.ToArray());
			}
			return info;
		}
		#endregion



		#region Интерфейсы (добавить/удалить)
		/// <summary>
		/// Открывает диалог со спискок доступных интерфейсов.
		/// </summary>
		public void AddInterface()
		{
			// Cancel does nothing. If the chosen string fails to create an interface, the dialog
			// is shown again by recursion until it succeeds or the user cancels.
			if (addDialog.ShowDialog(this) == DialogResult.OK)
			{
				OBLEMEX.Interfaces.Common.IInterface ifc = CreateInterface(addDialog.InitializationString);
				if (ifc == null) AddInterface();
			}
		}

		/// <summary>
		/// Создает интерфейс из строки конфигурации.
		/// </summary>
		/// <param name="initStr">Инициализационная строка.</param>
		/// <returns>Интерфейс или <c>null</c>.</returns>
		public OBLEMEX.Interfaces.Common.IInterface CreateInterface(string initStr)
		{
			OBLEMEX.Interfaces.Common.IInterface result = null;
			try
			{
				result = LirFramework.Current.Create(initStr);
				SystemResources.LockResource(result);
				NotifyInterfaceAdded(result);
			}
			catch (InitializationException ex)
			{
				System.Windows.Forms.MessageBox.Show(this,
					ex.Message,
					ProductName + " - Не удалось создать интерфейс",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
			}
			return result;
		}
		public bool RemoveInterface(OBLEMEX.Interfaces.Common.IInterface ifc)
		{
			// Panels are matched by reference to their interface.
			LirPanel panel = panels.Find(delegate(LirPanel wnd)
			{
				return wnd.Interface == ifc;
			});
			// Yes is the default, so an interface with no open panel, or of a type not listed
			// below, is removed without asking.
			DialogResult toDelete = DialogResult.Yes;
			if (panel != null)
			{
				if(ifc.Type == "lir941p")
				{
					toDelete = MessageBox.Show(this,
					"Удаление PCI-платы 941P приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить PCI-плату 941P из проекта?",
					ProductName + " - Удаление интерфейса",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if(ifc.Type == "lir940p")
				{
					toDelete = MessageBox.Show(this,
						"Удаление PCI-платы 940P приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить PCI-плату 940P из проекта?",
						ProductName + " - Удаление интерфейса",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if(ifc.Type == "lir530")
				{
					toDelete = MessageBox.Show(this,
						"Удаление индикации приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить индикацию из проекта?",
						ProductName + " - Удаление интерфейса",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if(ifc.Type == "lir915")
				{
					toDelete = MessageBox.Show(this,
						"Удаление COM-интерфейса приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить сеть интерфейсов из проекта?",
						ProductName + " - Удаление интерфейса",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else if(ifc.Type == "lir917")
				{
					toDelete = MessageBox.Show(this,
						"Удаление USB-интерфейса приведет к закрытию всех сопряженных окон.\nВы уверены, что хотите удалить интерфейс из проекта?",
						ProductName + " - Удаление интерфейса",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
			}
			// The panel is disposed before the interface leaves the framework and its resource is
			// unlocked; the removal event comes last.
			if (toDelete == DialogResult.Yes)
			{
				if (panel != null)
				{
					RemovePanel(panel);
				}
				LirFramework.Current.Remove(ifc);
				SystemResources.UnlockResource(ifc);
				NotifyInterfaceRemoved(ifc);
			}
			return (toDelete == DialogResult.Yes);
		}
		#endregion



		#region Интерфейсные окна (добавить/удалить)
		/// <summary>
		/// Открывает панель интерфейса, занимая все доступное место.
		/// </summary>
		/// <param name="ifc">Интерфейс.</param>
		public void OpenInterfacePanel(OBLEMEX.Interfaces.Common.IInterface ifc)
		{
			// An existing panel is just brought to front instead of being created again.
			LirPanel panel = panels.Find(delegate(LirPanel wnd)
			{
				return wnd.Interface == ifc;
			});
			if (panel == null)
			{
				if (ifc.Type == "lir941p")
				{
					panel = new Lir941PPanel(ifc);
				}
				else if (ifc.Type == "lir940p")
				{
					panel = new Lir940PPanel(ifc);
				}
				else if (ifc.Type == "lir530")
				{
					panel = new Lir530Panel(ifc);
				}
				else if (ifc.Type == "lir915")
				{
					panel = new Lir915Panel(ifc);
				}
				else if(ifc.Type == "lir917")
				{
					panel = new Lir917Panel(ifc);
				}
				// An interface type that matches none of the branches leaves panel null, and
				// nothing is shown.
				if (panel != null)
				{
					AddPanel(panel);
					ShowPanel(panel);
				}
			}
			else
			{
				ShowPanel(panel);
			}
		}
		void AddPanel(LirPanel panel)
		{
			// All panels fill the same area, so ShowPanel must hide the others to reveal one.
			panel.Dock = DockStyle.Fill;
			spPanels.Panel2.Controls.Add(panel);
			panels.Add(panel);
		}
		void ShowPanel(LirPanel panel)
		{
			foreach (LirPanel pnl in panels)
			{
				if (pnl != panel)
				{
					pnl.Hide();
				}
			}
			// Expands the lower pane that New, Close or RemovePanel may have collapsed.
			spPanels.Panel2Collapsed = false;
			panel.Show();
		}
		void RemovePanel(LirPanel panel)
		{
			panels.Remove(panel);
			// ShowPanel leaves at most one panel visible, so removing the visible one leaves
			// nothing to show and the pane is collapsed.
			if (panel.Visible)
			{
				spPanels.Panel2Collapsed = true;
			}
			spPanels.Panel2.Controls.Remove(panel);
			// Removed from the control tree first, so the container no longer holds a disposed
			// child.
			panel.Dispose();
		}
		#endregion
	}
}
