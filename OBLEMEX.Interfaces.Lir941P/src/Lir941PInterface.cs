/*
 * Drives one Lir940PCI board through its native DLL and owns the encoders created on it. The
 * constructor opens the driver for the board address in the init string and keeps the handle.
 * CreateEncoder adds encoders keyed by channel address and rejects duplicates. Update polls each
 * encoder under the encoder list lock, writing the raw counter and then the status into it and
 * raising a notification for each external signal flag. ExecuteCommand routes the drop and setup
 * commands, and setup pushes an encoder's data width, clock and pause rates and control byte to
 * the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBLEMEX.Interfaces.Common;
using System.Runtime.InteropServices;

namespace OBLEMEX.Interfaces.Lir941P
{
    #region Interface Headers

    /// <summary>
    /// Bits of the control byte passed to SetControl; every member fits in one byte, and no member
    /// uses 0x40.
    /// </summary>
    [Flags]
    public enum Lir941PControl
    {
        SingleQuestioning = 0x1,
        ContinualQuestioning = 0x2,
        PermitFirstExternalSignal = 0x4,
        PermitSecondExternalSignal = 0x8,
        PermitThirdExternalSignal = 0x10,
        PermitFourthExternalSignal = 0x20,
        SSIMode = 0x80
    }

    /// <summary>
    /// The low eight bits come from the driver's status byte; GotAlarmBit (0x100) lies above a byte
    /// and is set only by the encoder's indexer.
    /// </summary>
    [Flags]
    public enum Lir941PStatus
    {
        SingleQuestioning = 0x1,
        ContinualQuestioning = 0x2,
        FirstExternalSignal = 0x4,
        SecondExternalSignal = 0x8,
        ThirdExternalSignal = 0x10,
        FourthExternalSignal = 0x20,
        TransactionRunning = 0x40,
        TransactionPaused = 0x80,
        GotAlarmBit = 0x100
    }

    #endregion

    public class Lir941PInterface : GenericInterface<Lir941PEncoder>
    {
        #region Constants

        /// <summary>
        /// Encoder addresses 0 to 3 map to driver channels 1 to 4.
        /// </summary>
        public const int SupportedEncoders = 4;

        public const int DropCoordinatesCommandKey = 0;
        public const int SetupCommandKey = 1;
        public const string TypeId = "lir941p";

        /// <summary>
        /// Every import below uses stdcall and takes the handle from OpenDriver; channel arguments
        /// are the encoder address plus one.
        /// </summary>
        private const string dllPath = "Lir940PCI.dll";

        #endregion

        #region DLLImports

        #region Base

        [DllImport(dllPath, EntryPoint = "Open_Driver_LIR_X", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool OpenDriver(byte boardAddress, out IntPtr handle);

        [DllImport(dllPath, EntryPoint = "Close_Driver_LIR", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern void CloseDriver(IntPtr handle);

        [DllImport(dllPath, EntryPoint = "AbsReadKanalData", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool ReadChannel(IntPtr handle, byte channelAddress, out uint counter);

        [DllImport(dllPath, EntryPoint = "AbsReadKanalStatus", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool ReadStatus(IntPtr handle, byte channelAddress, out byte status);

        #endregion

        #region Setup

        [DllImport(dllPath, EntryPoint = "AbsWriteDataWidth", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool SetDataWidth(IntPtr handle, byte channelAddress, byte dataWidth);

        [DllImport(dllPath, EntryPoint = "AbsWriteClockRate", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool SetClockRate(IntPtr handle, byte channelAddress, ushort clockRate);

        [DllImport(dllPath, EntryPoint = "AbsWritePauseRate", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool SetPauseRate(IntPtr handle, byte channelAddress, ushort pauseRate);

        [DllImport(dllPath, EntryPoint = "AbsWriteControl", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern bool SetControl(IntPtr handle, byte channelAddress, byte control);

        #endregion

        #endregion

        #region Fields

        private int address;
        private IntPtr handle;
        /// <summary>
        /// Out-parameter targets for ReadChannel and ReadStatus, reused on every poll.
        /// </summary>
        private uint currentCounter;
        private byte currentStatus;
        private string parameters;

        #endregion

        #region Methods

        /// <summary>
        /// Throws InitializationException if the address is missing or the driver cannot be opened;
        /// int.Parse throws on a malformed address.
        /// </summary>
        public Lir941PInterface(string initStr)
        {
            this.Initialize(initStr);
            parameters = initStr;
        }

        private void Initialize(string initStr)
        {
            Dictionary<string, string> parameters = SettingsHelper.MakeDictionary(initStr);
            string value;

            if (parameters.TryGetValue("address", out value))
                this.address = int.Parse(value);
            else
                throw new InitializationException("Не удалось считать адрес интерфейса.");


            // A handle of -1 counts as a failed open even when OpenDriver returns true; the
            // address is cast to a byte, so values above 255 wrap.
            if (!OpenDriver((byte)address, out handle) || handle.ToInt32() == (-1))
                throw new InitializationException(string.Format("Не удалось запустить драйвер интерфейса PCI{0}.", address));
        }

        /// <summary>
        /// Создает новый преобразователь на интерфейсе.
        /// </summary>
        /// <returns>Новый преобразователь.</returns>
        public override IEncoder CreateEncoder(string initStr)
        {
            // The address is parsed here only for the duplicate check; the encoder parses the
            // whole string itself, and if its constructor throws, nothing is added.
            string addressText = SettingsHelper.GetParameter("address", initStr);
            int addressValue = int.Parse(addressText);
            if (!base.Contains(addressValue))
            {
                Lir941PEncoder encoder = new Lir941PEncoder(this, initStr);
                lock (encoders)
                {
                    this.encoders.Add(encoder);
                }
                return encoder;
            }
            else
                throw new InitializationException("Преобразователь с адресом " + addressValue + " уже создан.");
        }

        public override string Parameters
        {
            get { return parameters; }
        }
        public override string ToString()
        {
            return parameters;
        }

        /// <summary>
        /// args[0] must be a boxed int encoder address; any other command does nothing and returns
        /// Status.OK.
        /// </summary>
        public override int ExecuteCommand(int cmd, params object[] args)
        {
            int encoderAddress = (int)args[0];

            int returnValue = Status.OK;

            switch (cmd)
            {
                case DropCoordinatesCommandKey:
                    DropEncoder(encoderAddress);
                    break;

                // A missing encoder and a failed driver call both come back as PCI_SETUP_ERROR.
                case SetupCommandKey:
                    if (Setup(encoderAddress))
                        returnValue = Status.OK;
                    else
                        returnValue = Status.PCI_SETUP_ERROR;
                    break;
            }

            return returnValue;
        }

        public override string Type
        {
            get { return TypeId; }
        }

        public override int Address
        {
            get { return address; }
        }

        #endregion Methods


        /// <summary>
        /// Example: encoder address 2 is read from driver channel 3.
        /// </summary>
        private void Update(Lir941PEncoder encoder)
        {
            ReadChannel(this.handle, (byte)(encoder.Address + 1), out currentCounter);
            ReadStatus(this.handle, (byte)(encoder.Address + 1), out currentStatus);

            // The counter must be written before the status, because the status setter latches
            // external points from the absolute point; the alarm flag the counter set is kept.
            encoder[Lir941PEncoder.AbsolutePointKey] = (int)currentCounter;
            encoder.Status = (int)currentStatus | (encoder.Status & (int)Lir941PStatus.GotAlarmBit);

            // A notification is raised on every poll while the driver keeps a signal flag set, one
            // per set flag, after the external slot has been latched.
            if (encoder.FirstExternalSignalReceived)
                NotifyExternalSignalReceived(encoder.Address, Lir941PEncoder.FirstExternalPointKey);

            if (encoder.SecondExternalSignalReceived)
                NotifyExternalSignalReceived(encoder.Address, Lir941PEncoder.SecondExternalPointKey);

            if (encoder.ThirdExternalSignalReceived)
                NotifyExternalSignalReceived(encoder.Address, Lir941PEncoder.ThirdExternalPointKey);

            if (encoder.FourthExternalSignalReceived)
                NotifyExternalSignalReceived(encoder.Address, Lir941PEncoder.FourthExternalPointKey);
        }

        public override void Update()
        {
            // Holding the list lock serializes polling with CreateEncoder, DropEncoder and Setup,
            // which take the same lock.
            lock (encoders)
                encoders.ForEach((encoder) => Update(encoder));
        }

        /// <summary>
        /// Resets all five slots to the no point mark, which the indexer stores unchanged even with
        /// the alarm bit in use. An address with no encoder does nothing; an encoder found at an
        /// address outside 0 to 3 throws.
        /// </summary>
        private void DropEncoder(int address)
        {
            Lir941PEncoder encoder = base.GetEncoder(address);
            if (encoder != null)
            {
                lock (encoders)
                    if (0 <= address && address < SupportedEncoders)
                    {
                        encoder[Lir941PEncoder.AbsolutePointKey] = int.MaxValue;
                        encoder[Lir941PEncoder.FirstExternalPointKey] = int.MaxValue;
                        encoder[Lir941PEncoder.SecondExternalPointKey] = int.MaxValue;
                        encoder[Lir941PEncoder.ThirdExternalPointKey] = int.MaxValue;
                        encoder[Lir941PEncoder.FourthExternalPointKey] = int.MaxValue;
                    }
                    else
                        throw new IndexOutOfRangeException("Адрес энкодера должен быть [0;" + SupportedEncoders + ").");
            }
        }

        /// <summary>
        /// Base cleanup runs before the driver handle is closed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            CloseDriver(this.handle);
        }

        /// <summary>
        /// Example: width 16 with the alarm bit becomes 17 and the driver receives 16; without it
        /// the driver receives 15. The &amp;= form evaluates every call, so all four settings are
        /// tried even after one fails.
        /// </summary>
        public static bool Setup(IntPtr handle, int encoderAddress, byte dataWidth, ushort clockRate, ushort pauseRate, Lir941PControl control, bool useAlarmBit)
        {
            bool result = true;

            if (0 <= encoderAddress && encoderAddress < SupportedEncoders)
            {
                if (useAlarmBit)
                    dataWidth = (byte)(dataWidth + 1);

                result &= SetDataWidth(handle, (byte)(encoderAddress + 1), (byte)(dataWidth - 1));
                result &= SetClockRate(handle, (byte)(encoderAddress + 1), clockRate);
                result &= SetPauseRate(handle, (byte)(encoderAddress + 1), pauseRate);
                result &= SetControl(handle, (byte)(encoderAddress + 1), (byte)control);
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// The width sent is capacity plus extended capacity; returns false when no encoder has the
        /// address.
        /// </summary>
        public bool Setup(int encoderAddress)
        {
            bool result = false;

            Lir941PEncoder encoder = GetEncoder(encoderAddress);
            if (encoder != null)
            {
                lock (encoders)
                {
                    result = Setup(handle, encoderAddress, (byte)(encoder.Capacity + encoder.ExtendedCapacity), encoder.ClockRate, encoder.PauseRate, encoder.Control, encoder.UsingAlarmBit);
                }
            }

            return result;
        }
    }
}
