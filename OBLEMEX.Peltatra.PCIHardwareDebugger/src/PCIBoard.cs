/*
 * Wraps a native PCI board driver library through P/Invoke, giving managed access to one board's
 * registers and channel counters. A constructor opens the driver and keeps its handle, and every
 * other call passes that handle to the library, so Dispose must come last. GetChannelData fills
 * the shared ident and state bytes, which CurrentDataIdentifier and CurrentDataState then read
 * back.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OBLEMEX.Peltatra.PCIHardwareDebugger {
    public class PCIBoard : IDisposable {
        protected const string libraryPath = "Lir940PCI.dll";

        [DllImport(libraryPath, EntryPoint = "Open_Driver_LIR_X")]
        protected static extern bool OpenDriver(byte boardNumber, ref IntPtr handle);

        [DllImport(libraryPath, EntryPoint = "Open_Driver_LIR")]
        protected static extern bool OpenDriver(ref IntPtr handle);

        [DllImport(libraryPath, EntryPoint = "Close_Driver_LIR")]
        protected static extern void CloseDriver(IntPtr handle);

        [DllImport(libraryPath, EntryPoint = "ReadKanalData_LIR")]
        protected static extern uint ReadChannelData(IntPtr handle, byte channelNumber);

        [DllImport(libraryPath, EntryPoint = "ClearBlock_LIR")]
        protected static extern bool DropBlock(IntPtr handle, byte channelNumber, byte bitNumber);

        [DllImport(libraryPath, EntryPoint = "UpdateData_LIR")]
        protected static extern uint UpdateData(IntPtr handle, byte channelNumber, ref byte ident, ref byte state);

        [DllImport(libraryPath, EntryPoint = "WriteToDynCounter")]
        protected static extern bool WriteToDynamicCounter(IntPtr handle, char value);

        [DllImport(libraryPath, EntryPoint = "WriteSPI_LIR")]
        protected static extern bool WriteToSPI(IntPtr handle, byte value);

        [DllImport(libraryPath, EntryPoint = "ReadSPI_LIR")]
        protected static extern bool ReadFromSPI(IntPtr handle, ref uint value);

        [DllImport(libraryPath, EntryPoint = "ReadDWORD_LIR")]
        protected static extern bool Read(IntPtr handle, uint offset, ref uint data);

        [DllImport(libraryPath, EntryPoint = "ReadWORD_LIR")]
        protected static extern bool Read(IntPtr handle, byte offset, ref ushort data);

        [DllImport(libraryPath, EntryPoint = "ReadBYTE_LIR")]
        protected static extern bool Read(IntPtr handle, byte offset, ref byte data);
        
        [DllImport(libraryPath, EntryPoint = "WriteDWORD_LIR")]
        protected static extern bool Write(IntPtr handle, uint offset, uint data);

        [DllImport(libraryPath, EntryPoint = "WriteWORD_LIR")]
        protected static extern bool Write(IntPtr handle, byte offset, ushort data);

        [DllImport(libraryPath, EntryPoint = "WriteBYTE_LIR")]
        protected static extern bool Write(IntPtr handle, byte offset, byte data);
        
        /// <summary>
        /// Shared by all channels: each GetChannelData call overwrites both, so they describe the
        /// channel queried last. Until the first call both are 0, which reads as CurrentPoint with
        /// no state flags.
        /// </summary>
        protected byte ident;
        protected byte state;

        protected IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// The parameter is only the slot the native call writes into; the field is set only after
        /// the call returned true and the handle is not -1.
        /// </summary>
        public PCIBoard(IntPtr handle) {
            if(!OpenDriver(ref handle) || handle.ToInt32() == -1) {
                throw new InvalidOperationException("Драйвер PCI-платы не запустился.");
            }
            this.handle = handle;
        }

        /// <summary>
        /// Here the native call writes straight into the handle field, and the same success and -1
        /// checks apply.
        /// </summary>
        public PCIBoard(byte boardNumber) {
            if(!OpenDriver(boardNumber, ref handle) || handle.ToInt32() == -1) {
                throw new InvalidOperationException("Драйвер PCI-платы не запустился.");
            }
        }

        public IntPtr Handle {
            get {return handle;}
        }

        public ChannelIdentifier CurrentDataIdentifier {
            get {return (ChannelIdentifier)ident;}
        }

        /// <summary>
        /// State bits can combine: a byte of 0x05 yields ExternalSignalReceived together with
        /// ReferenceMarkReceived.
        /// </summary>
        public ChannelState CurrentDataState {
            get {return (ChannelState)state;}
        }

        /// <summary>
        /// Each reader picks the DWORD, WORD or BYTE native overload by the type of its ref
        /// variable. The data starts at 0, and only the value is returned, not the native success
        /// flag.
        /// </summary>
        public uint ReadUInt32(byte offset) {
            uint data = 0;
            Read(handle, offset, ref data);
            return data;
        }

        public UInt16 ReadUInt16(byte offset) {
            UInt16 data = 0;
            Read(handle, offset, ref data);
            return data;
        }

        public byte ReadByte(byte offset) {
            byte data = 0;
            Read(handle, offset, ref data);
            return data;
        }

        /// <summary>
        /// Overloads are chosen by the data type: a uint goes to the DWORD export with the offset
        /// widened to uint, a ushort to the WORD export and a byte to the BYTE export.
        /// </summary>
        public bool WriteUInt32(uint data, byte offset) {
            return Write(handle, offset, data);
        }

        public bool WriteUInt16(ushort data, byte offset) {
            return Write(handle, offset, data);
        }

        public bool WriteByte(byte data, byte offset) {
            return Write(handle, offset, data);
        }

        /// <summary>
        /// Returns the channel value from the native call and, as a side effect, refreshes ident
        /// and state for the two properties above.
        /// </summary>
        public uint GetChannelData(byte channelNumber) {
            return UpdateData(handle, channelNumber, ref ident, ref state);
        }

        /// <summary>
        /// Closes the driver for the stored handle; no board call should follow.
        /// </summary>
        public void Dispose() {
            CloseDriver(handle);
        }
    }
}
