using System.Collections.Generic;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Skif
{
    /// <summary>
    ///  Ресурсы системы. Управляют доступом к интерфейсам. Каждый ресурс может быть только в одном объекте одновременно.
    /// </summary>
    public static class SystemResources
    {
        /// <summary>
        /// COM names are stored in lower case, so "COM3" and "com3" count as the same port.
        /// </summary>
        private static List<string> ports = new List<string>();

        private static List<int> slots = new List<int>();

        private static List<int> usbs = new List<int>();

        /// <summary>
        /// Количество слотов в системе, в которых могут находиться карты с интерфейсами. Например - ЛИР-940, ЛИР-941
        /// </summary>
        public const int SupportedPCISlots = 3;

        /// <summary>
        /// Открыть доступ ко всем ресурсам системы.
        /// </summary>
        public static void UnlockAllResources()
        {
            // This releases every COM port, PCI slot and USB port at once, whoever holds it.
            ports.Clear();
            slots.Clear();
            usbs.Clear();
        }

        /// <summary>
        /// Захват ресурса, требуемого интерфейсом
        /// </summary>
        /// <param name="ifc">Интерфейс, для которого требуется захватить ресурс</param>
        /// <returns>Ресурс был захвачен</returns>
        public static bool LockResource(IInterface ifc)
        {
            // lir530 and lir915 share the COM list, and lir940p and lir941p share the PCI list, so
            // two types with the same address conflict with each other. An unknown type throws
            // rather than returning false.
            bool result = false;
            switch (ifc.Type)
            {
                case "lir530":
                    // The "com" prefix here and "COM" in UnlockResource refer to the same entry
                    // because LockCOMResource and UnlockCOMResource lower-case the name.
                    result = LockCOMResource("com" + ifc.Address);
                    break;
                case "lir915":
                    result = LockCOMResource("com" + ifc.Address);
                    break;
                case "lir917":
                    result = LockUSBResource(ifc.Address);
                    break;
                case "lir940p":
                    result = LockPCIResource(ifc.Address);
                    break;
                case "lir941p":
                    result = LockPCIResource(ifc.Address);
                    break;
                default:
                    throw new System.ArgumentException("Неизвестный тип устройства: " + ifc.Type + ".");
            }
            return result;
        }

        /// <summary>
        /// Освобождение ресурса, выделенного интерфейсу
        /// </summary>
        /// <param name="ifc">Интерфейс, ресурс которого требуется освободить</param>
        /// <returns>Ресурс был освобожден</returns>
        public static bool UnlockResource(IInterface ifc)
        {
            bool result = false;
            switch (ifc.Type)
            {
                case "lir530":
                    result = UnlockCOMResource("COM" + ifc.Address);
                    break;
                case "lir915":
                    result = UnlockCOMResource("COM" + ifc.Address);
                    break;
                case "lir917":
                    result = UnlockUSBResource(ifc.Address);
                    break;
                case "lir940p":
                    result = UnlockPCIResource(ifc.Address);
                    break;
                case "lir941p":
                    result = UnlockPCIResource(ifc.Address);
                    break;
                default:
                    throw new System.ArgumentException("Неизвестный тип устройства: " + ifc.Type + ".");
            }
            return result;
        }

        /// <summary>
        /// Захват COM-порта
        /// </summary>
        /// <param name="port">Имя порта</param>
        /// <returns>Целевой порт был заблокирован</returns>
        public static bool LockCOMResource(string port)
        {
            bool result = false;
            // The name is lower-cased so that lookups ignore case. A null name throws here.
            port = port.ToLower();
            // A port already held returns false and is not added again, so each name appears at
            // most once.
            if (!ports.Contains(port))
            {
                ports.Add(port);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Освобождение COM-порта
        /// </summary>
        /// <param name="port">Имя порта</param>
        /// <returns>Целевой порт был разблокирован</returns>
        public static bool UnlockCOMResource(string port)
        {
            bool result = false;
            port = port.ToLower();
            // Releasing a port that is not held returns false and changes nothing.
            if (ports.Contains(port))
            {
                ports.Remove(port);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Захват PCI-слота
        /// </summary>
        /// <param name="slot">Номер слота</param>
        /// <returns>Целевой слот был заблокирован</returns>
        public static bool LockPCIResource(int slot)
        {
            bool result = false;
            // A slot number is held at most once, and a second lock returns false. The number is
            // not checked against SupportedPCISlots.
            if (!slots.Contains(slot))
            {
                slots.Add(slot);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Освобождение PCI-слота
        /// </summary>
        /// <param name="slot">Номер слота</param>
        /// <returns>Целевой слот был разблокирован</returns>
        public static bool UnlockPCIResource(int slot)
        {
            bool result = false;
            if (slots.Contains(slot))
            {
                slots.Remove(slot);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Захват USB-порта
        /// </summary>
        /// <param name="usbNum">Номер USB-порта</param>
        /// <returns>Целевой порт был заблокирован</returns>
        public static bool LockUSBResource(int usbNum)
        {
            bool result = false;
            // A USB number is held at most once, and a second lock returns false.
            if (!usbs.Contains(usbNum))
            {
                usbs.Add(usbNum);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Освобождение USB-порта
        /// </summary>
        /// <param name="usbNum">Номер USB-порта</param>
        /// <returns>Целевой порт был разблокирован</returns>
        public static bool UnlockUSBResource(int usbNum)
        {
            bool result = false;
            if (usbs.Contains(usbNum))
            {
                usbs.Remove(usbNum);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Проверка COM-порта
        /// </summary>
        /// <param name="port">имя порта</param>
        /// <returns>состояние блокировки</returns>
        public static bool IsCOMLocked(string port)
        {
            return ports.Contains(port.ToLower());
        }

        /// <summary>
        /// Проверка PCI-слота
        /// </summary>
        /// <param name="slot">номер слота</param>
        /// <returns>состояние блокировки</returns>
        public static bool IsPCILocked(int slot)
        {
            return slots.Contains(slot);
        }

        /// <summary>
        /// Проверка USB-порта
        /// </summary>
        /// <param name="usbNum">номер порта</param>
        /// <returns>состояние блокировки</returns>
        public static bool IsUSBLocked(int usbNum)
        {
            return usbs.Contains(usbNum);
        }
    }
}
