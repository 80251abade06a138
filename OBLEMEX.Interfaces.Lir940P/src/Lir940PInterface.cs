/*
 * Drives a PCI counter board through a native driver library, opened by board address in the
 * constructor and closed in Dispose. Each encoder reads its own channel, which is the encoder
 * address plus one. Update polls every encoder under a lock on the encoders list, turns the
 * wrapping hardware count into a signed change, adds it to the coordinates and sets status and
 * state, which may raise notifications. Command methods reset coordinates under the same lock, or
 * clear hardware flags through the driver.
 */
using System;
using System.Runtime.InteropServices;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir940P
{
    /// <summary>
    /// The encoder compares these against the raw status byte as exact values.
    /// </summary>
    [Flags]
    public enum LIR940PStatus
    {
        CurrentPoint = 0x00,
        ExternalSignalPoint = 0x01,
        ReferenceMarkPoint = 0x02,
    }

    /// <summary>
    /// ClearState(LIR940PState, int) translates three of these flags into the driver's bit numbers.
    /// </summary>
    [Flags]
    public enum LIR940PState
    {
        ExternalSignalReceived = 0x01,
        ExternalSignalLost = 0x02,
        ReferenceMarkReceived = 0x04,
        ReferenceMarkLost = 0x08,
        ABFrontError = 0x20,
    }

    public class Lir940PInterface : GenericInterface<Lir940PEncoder>
    {
        /// <summary>
        /// ClearState accepts encoder addresses 0 to 3.
        /// </summary>
        public const int SupportedEncoders = 4;

        public const int DropAbsolutePointCommandKey = 0;
        public const int DropRelativePointCommandKey = 1;
        public const int ClearStateCommandKey = 2;
        public const int ClearCustomStateCommandKey = 3;

        public const string TypeId = "lir940p";
        const string dllPath = "Lir940PCI.dll";

        [DllImport(dllPath, SetLastError = true, CallingConvention = CallingConvention.StdCall, 
            EntryPoint = "Close_Driver_LIR")]
        private static extern void CloseDriver(IntPtr boardHandle);
        [DllImport(dllPath, SetLastError = true, CallingConvention = CallingConvention.StdCall, 
                EntryPoint = "Open_Driver_LIR_X")]
        private static extern bool OpenDriver(byte boardNumber, out IntPtr boardHandle);
        [DllImport(dllPath, SetLastError = true, CallingConvention = CallingConvention.StdCall, 
                EntryPoint = "ClearBlock_LIR")]
        private static extern bool DropBlock(IntPtr boardHandle, byte channelNumber, byte bit);
        [DllImport(dllPath, SetLastError = true, CallingConvention = CallingConvention.StdCall, 
            EntryPoint = "UpdateData_LIR")]
        private static extern uint UpdateData(IntPtr boardHandle, byte channelNumber, out byte ident, out byte state);
        [DllImport(dllPath, SetLastError = true, CallingConvention = CallingConvention.StdCall, 
            EntryPoint = "WriteBYTE_LIR")]
        private static extern bool WriteBYTEWithOffset(IntPtr boardHandle, byte offset, byte data);


        /// <summary>
        /// The hardware count wraps at 0x1000000. A change whose size reaches half that range
        /// (0x800000) is treated as a wraparound and corrected by one full range.
        /// </summary>
        private const int differenceFactor = 0x1000000;
        private const int maxDifference = 0x800000;

        private IntPtr handle;
        private int address;
        private uint currentCounter;
        private int difference;
        private byte currentStatus;
        private byte currentState;
        private string parameters;

        public Lir940PInterface(string initStr)
        {
            Initialize(initStr);
            this.parameters = initStr;
        }

        private void Initialize(string initStr)
        {
            var paramsDict = SettingsHelper.MakeDictionary(initStr);
            string value;
            if (paramsDict.TryGetValue("address", out value))
            {
                address = int.Parse(value);
            }
            else
            {
                throw new InitializationException("Не удалось считать адрес интерфейса.");
            }
            // A handle of -1 is also treated as failure, even when OpenDriver reports success.
            if (!OpenDriver((byte)address, out handle) || handle.ToInt32() == -1)
            {
                throw new InitializationException("Не удалось запустить драйвер интерфейса PCI" + address + ".");
            }
        }

        public override string Parameters
        {
            get { return parameters; }
        }

        public override string ToString()
        {
            return parameters;
        }

        public override string Type
        {
            get { return TypeId; }
        }

        public override int Address
        {
            get { return address; }
        }
        
        /// <summary>
        /// Refreshes one encoder from its channel. It updates the coordinates before it sets
        /// Status, so the positions the Status setter latches already include this poll's movement.
        /// </summary>
        private void Update(Lir940PEncoder encoder)
        {
            int addr = encoder.Address;
            currentCounter = UpdateData(handle, (byte)(addr + 1), out currentStatus, out currentState);
            // Example of a wrap: the previous count is 0xFFFFF0 and the new count is 0x000010. The
            // raw difference is -16777184, whose size is at least 0x800000. The sign is -1, so the
            // corrected difference is -16777184 + 16777216 = 32.
            difference = (int)(currentCounter - encoder.Counter);
            encoder.Counter = (int)currentCounter;
            var differenceAbs = Math.Abs(difference);
            if (differenceAbs >= maxDifference)
            {
                difference -= (difference / differenceAbs) * differenceFactor;
            }

            // The absolute position only accumulates once a reference mark has set its origin.
            if (encoder[Lir940PEncoder.AbsolutePointKey] != int.MaxValue)
            {
                encoder[Lir940PEncoder.AbsolutePointKey] += difference;
            }
            encoder[Lir940PEncoder.RelativePointKey] += difference;
            encoder.Status = currentStatus;
            encoder.State = currentState;
            if (encoder.ExternalSignalReceived)
            {
                // Both events go through NotifyExternalSignalReceived; the key passed,
                // AbsoluteExternalPointKey or AbsoluteReferencePointKey, tells them apart.
                NotifyExternalSignalReceived(encoder.Address, Lir940PEncoder.AbsoluteExternalPointKey);
            }
            if (encoder.ReferenceMarkReceived)
            {
                NotifyExternalSignalReceived(encoder.Address, Lir940PEncoder.AbsoluteReferencePointKey);
            }
        }

        public override void Update()
        {
            // The same lock guards the coordinate resets and encoder creation, so a poll never
            // interleaves with them. The shared currentCounter, currentStatus and currentState
            // fields also rely on it.
            lock (encoders)
            {
                encoders.ForEach(encoder => Update(encoder));
            }
        }

        public override int ExecuteCommand(int cmd, params object[] args)
        {
            // args[0] must be a boxed int, or the cast throws. An unknown cmd does nothing, and
            // the result is 0 whatever happens.
            int encoderAddress = (int)args[0];
            switch (cmd)
            {
                case DropAbsolutePointCommandKey:
                    DropAbsolutePoint(encoderAddress);
                    break;
                case DropRelativePointCommandKey:
                    DropRelativePoint(encoderAddress);
                    break;
                case ClearStateCommandKey:
                    ClearState(encoderAddress);
                    break;
                case ClearCustomStateCommandKey:
                    var stateToClear = (LIR940PState)args[1];
                    ClearState(stateToClear, encoderAddress);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// GetEncoder's null is ignored silently. Setting Status to CurrentPoint latches nothing,
        /// so the absolute slots stay unset until the next reference mark.
        /// </summary>
        public void DropAbsolutePoint(int encoderAddress)
        {
            var encoder = GetEncoder(encoderAddress);
            if (encoder!=null)
            {
                lock (encoders)
                {
                    encoder[Lir940PEncoder.AbsolutePointKey] = int.MaxValue;
                    encoder[Lir940PEncoder.AbsoluteExternalPointKey] = int.MaxValue;
                    encoder[Lir940PEncoder.AbsoluteReferencePointKey] = int.MaxValue;
                    encoder.Status = (int)LIR940PStatus.CurrentPoint;
                }
            }
        }

        /// <summary>
        /// Only the stored relative values are zeroed. The next poll adds its change starting from
        /// 0, because Counter is left unchanged.
        /// </summary>
        public void DropRelativePoint(int encoderAddress)
        {
            var encoder = GetEncoder(encoderAddress);
            if (encoder != null)
            {
                lock (encoders)
                {
                    encoder[Lir940PEncoder.RelativePointKey] = 0;
                    encoder[Lir940PEncoder.RelativeExternalPointKey] = 0;
                    encoder[Lir940PEncoder.RelativeReferencePointKey] = 0;
                }
            }
        }

        /// <summary>
        /// Maps ExternalSignalLost to driver bit 0x01, ReferenceMarkLost to 0x03 and ABFrontError
        /// to 0x06. Any other value, including combined flags, throws ArgumentException. The result
        /// is DropBlock's success flag.
        /// </summary>
        public bool ClearState(LIR940PState stateToClear, int encoderAddress)
        {
            if (0 <= encoderAddress && encoderAddress < SupportedEncoders)
            {
                byte bit = 0xff;
                if (stateToClear == LIR940PState.ExternalSignalLost)
                {
                    bit = 0x01;
                }
                else if(stateToClear == LIR940PState.ReferenceMarkLost)
                {
                    bit = 0x03;
                }
                else if (stateToClear == LIR940PState.ABFrontError)
                {
                    bit = 0x06;
                }

                if (bit != 0xff)
                {
                    return DropBlock(handle, (byte)(encoderAddress + 1), bit);
                }
                else
                {
                    throw new ArgumentException("Не верно задан параметр stateToClear.");
                }
            }
            else
            {
                throw new IndexOutOfRangeException(
                    "Адрес преобразователя должен быть [0;" + SupportedEncoders + "].");
            }
        }

        public bool ClearState(int encoderAddress)
        {
            if (0 <= encoderAddress && encoderAddress < SupportedEncoders)
            {
                // Each channel takes four bytes starting at (address + 1) * 4, and the state byte
                // is the fourth of them. For example, address 0 gives offset 7 and address 3 gives
                // offset 19.
                byte offset = (byte)((encoderAddress + 1) * 4 + 3);
                return WriteBYTEWithOffset(handle, offset, 0);
            }
            else
            {
                throw new IndexOutOfRangeException(
                    "Адрес преобразователя должен быть [0;" + SupportedEncoders + "].");
            }
        }

        /// <summary>
        /// int.Parse throws if the address is malformed. An address already present throws
        /// InitializationException. The encoder is built outside the lock, so a bad init string
        /// fails before the list is touched.
        /// </summary>
        public override IEncoder CreateEncoder(string initStr)
        {
            string value = SettingsHelper.GetParameter("address", initStr);
            int encoderAddress = int.Parse(value);

            if (!Contains(encoderAddress))
            {
                var newEncoder = new Lir940PEncoder(this, initStr);
                // The seed read also overwrites the shared currentStatus and currentState fields,
                // so it runs inside the same lock as polling.
                lock (encoders)
                {
                    // Seeds Counter with the current hardware count before the poll can see the
                    // encoder, so the first Update produces a small difference instead of a jump
                    // from int.MaxValue.
                    newEncoder.Counter = (int)UpdateData(handle, (byte)(newEncoder.Address + 1), out currentStatus, out currentState);
                    encoders.Add(newEncoder);
                }
                return newEncoder;
            }
            throw new InitializationException("Преобразователь с адресом " + encoderAddress + " уже создан.");
        }

        /// <summary>
        /// The base class is disposed first, and only then is the driver handle closed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            CloseDriver(handle);
        }
    }
}
