/*
 * Holds the settings and latest readings of one encoder channel on a Lir941P board. The
 * constructor reads the init string through SettingsHelper into address, type, control flags,
 * clock and pause rates, data widths and alarm-bit use, then fills all five coordinate slots with
 * int.MaxValue, the no point mark. The owning Lir941PInterface writes the absolute reading through
 * the indexer and then the raw status through Status. That order matters because the Status setter
 * copies the absolute reading into each external slot whose signal flag is set. The indexer strips
 * the alarm bit from readings and records it as a status flag instead.
 */
using System;
using System.Collections.Generic;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir941P
{
    public class Lir941PEncoder : IEncoder
    {
        #region Constants

        /// <summary>
        /// One absolute slot plus four external-signal slots, addressed by the keys below, 0 to 4.
        /// </summary>
        public const int SupportedCoordinates = 5;
        public const int AbsolutePointKey = 0;
        public const int FirstExternalPointKey = 1;
        public const int SecondExternalPointKey = 2;
        public const int ThirdExternalPointKey = 3;
        public const int FourthExternalPointKey = 4;

        #endregion

        #region Fields

        private int address;
        private double discontinuity;
        private EncoderType encoderType;
        private byte capacity;
        private byte extCapacity;
        private bool usingAlarmBit;
        private string parameters;
        /// <summary>
        /// Bit that marks an alarm in a raw reading; Initialize replaces it with the bit just above
        /// the data bits when the alarm bit is in use, and the indexer reads it only in that case.
        /// </summary>
        private int alarmBitMask = 0x7fffffff;

        private Lir941PInterface parent;

        /// <summary>
        /// Readings per key; int.MaxValue means no point has been taken.
        /// </summary>
        private int[] coordinates;
        /// <summary>
        /// Lir941PStatus flags: the driver's status bits plus the GotAlarmBit flag kept by the
        /// indexer.
        /// </summary>
        private int status;
        private ushort pauseRate;
        private ushort clockRate;
        private Lir941PControl control;

        #endregion

        #region Methods

        /// <summary>
        /// Throws InitializationException when a required parameter is missing; a present but
        /// malformed value throws from its Parse call instead.
        /// </summary>
        internal Lir941PEncoder(Lir941PInterface parent, string initStr)
        {
            if (!Initialize(initStr))
                throw new InitializationException("Не удалось создать преобразователь.");
            
            this.parent = parent;
            this.parameters = initStr;
        }

        /// <summary>
        /// Returns false at the first missing required key (address, type, control, pause_rate,
        /// clock_rate, discontinuity, data_capacity), leaving earlier fields set; use_alarm_bit and
        /// ext_capacity are optional and default to false and 0.
        /// </summary>
        private bool Initialize(string initStr)
        {
            bool result = false;
            
            Dictionary<string, string> parameters = SettingsHelper.MakeDictionary(initStr);

            string value;

            if (parameters.TryGetValue("address", out value))
                this.address = int.Parse(value);
            else
                return result;

            if (parameters.TryGetValue("type", out value))
                this.encoderType = (EncoderType)Enum.Parse(typeof(EncoderType), value,true);
            else
                return result;

            // Control is a flags enum, so the value may name several flags separated by commas;
            // names match case-insensitively, as for type.
            if (parameters.TryGetValue("control", out value))
                this.control = (Lir941PControl)Enum.Parse(typeof(Lir941PControl), value, true);
            else
                return result;

            if (parameters.TryGetValue("pause_rate", out value))
                this.pauseRate = ushort.Parse(value);
            else
                return result;

            if (parameters.TryGetValue("clock_rate", out value))
                this.clockRate = ushort.Parse(value);
            else
                return result;

            if (parameters.TryGetValue("use_alarm_bit", out value))
                this.usingAlarmBit = bool.Parse(value);
            else
                usingAlarmBit = false;

            if (parameters.TryGetValue("discontinuity", out value)) //Discontinuity
                this.discontinuity = double.Parse(value);
            else
                return result;

            if (parameters.TryGetValue("data_capacity", out value))
                this.capacity = byte.Parse(value);
            else
                return result;
            
            if (parameters.TryGetValue("ext_capacity", out value))
                this.extCapacity = byte.Parse(value);
            else
                this.extCapacity = 0;

            // Example: data_capacity 16 gives mask 0x10000, so a raw 0x1ABCD is stored as 0xABCD
            // with the alarm flag set.
            if (usingAlarmBit)
                alarmBitMask = 0x1 << capacity;

            // For angular encoders the configured discontinuity is overridden by the count per
            // revolution, 2^capacity; capacity 13 gives 8192.
            if (encoderType == EncoderType.Angular)
                discontinuity = 1L << capacity;

            this.coordinates = new int[SupportedCoordinates];
            for (int i = 0; i < coordinates.Length; i++)
            {
                this.coordinates[i] = int.MaxValue;
            }

            result = true;

            return result;
        }

        #endregion

        #region Properties

        #region IEncoder Implementation

        public IInterface Interface
        {
            get { return this.parent; }
        }

        public int Address
        {
            get { return this.address; }
        }

        public byte Capacity
        {
            get { return this.capacity; }
        }

        /// <summary>
        /// Дополнительная разрядность данных преобразователя.
        /// </summary>
        public byte ExtendedCapacity
        {
            get { return this.extCapacity; }
        }
        
        public double Discontinuity
        {
            get { return this.discontinuity; }
        }

        public EncoderType EncoderType
        {
            get { return this.encoderType; }
        }

        /// <summary>
        /// Keys outside 0 to 4 throw IndexOutOfRangeException from the array.
        /// </summary>
        public int this[int coordinateKey]
        {
            get
            {
                return coordinates[coordinateKey];
            }
            set
            {
                // The "no point" mark (int.MaxValue, as written by the zero command) is no reading
                // and carries no alarm bit.
                if (!usingAlarmBit || value == int.MaxValue)
                    coordinates[coordinateKey] = value;
                else
                {
                    // The alarm flag follows the latest reading written, so a reading without the
                    // bit clears it.
                    if ((value & alarmBitMask) != 0)
                        status |= (int)Lir941PStatus.GotAlarmBit;
                    else
                        status &= ~((int)Lir941PStatus.GotAlarmBit);

                    coordinates[coordinateKey] = value &  (~alarmBitMask);
                }
            }
        }

        public int CoordinateCount
        {
            get { return this.coordinates.Length; }
        }

        #endregion

        /// <summary>
        /// Assigning replaces every flag, GotAlarmBit included, so callers must OR in the current
        /// alarm flag to keep it, as Update does. Example: status 0x0C copies the absolute reading
        /// into the first and second external slots and leaves the others as they were.
        /// </summary>
        public int Status
        {
            get 
            {
                 return status;
            }
            set 
            {
                this.status = value;
                if (FirstExternalSignalReceived)
                    coordinates[FirstExternalPointKey] = coordinates[AbsolutePointKey];

                if (SecondExternalSignalReceived)
                    coordinates[SecondExternalPointKey] = coordinates[AbsolutePointKey];

                if (ThirdExternalSignalReceived)
                    coordinates[ThirdExternalPointKey] = coordinates[AbsolutePointKey];
                
                if (FourthExternalSignalReceived)
                    coordinates[FourthExternalPointKey] = coordinates[AbsolutePointKey];

            }
        }

        public ushort PauseRate
        {
            get { return this.pauseRate; }
        }

        public ushort ClockRate
        {
            get { return this.clockRate; }
        }

        public Lir941PControl Control
        {
            get { return this.control; }
        }

        public bool UsingAlarmBit
        {
            get { return this.usingAlarmBit; }
        }

        /// <summary>
        /// Only the indexer sets this flag; it lies above the eight bits the driver status carries.
        /// </summary>
        public bool GotAlarmBit
        {
            get { return ((this.status & (int)Lir941PStatus.GotAlarmBit) != 0); }
        }

        /// <summary>
        /// Each call returns a new view bound to one coordinate key of this encoder.
        /// </summary>
        public IEncoderView CreateView(int coordinateKey)
        {
            return new Lir941PEncoderView(this, coordinateKey);
        }

        #region BitStatusAcess

        public bool FirstExternalSignalReceived
        {
            get { return ((this.status & (int)Lir941PStatus.FirstExternalSignal) != 0); }
        }

        public bool SecondExternalSignalReceived
        {
            get { return ((this.status & (int)Lir941PStatus.SecondExternalSignal) != 0); }
        }

        public bool ThirdExternalSignalReceived
        {
            get { return ((this.status & (int)Lir941PStatus.ThirdExternalSignal) != 0); }
        }

        public bool FourthExternalSignalReceived
        {
            get { return ((this.status & (int)Lir941PStatus.FourthExternalSignal) != 0); }
        }

        #endregion

        /// <summary>
        /// The init string passed to the constructor, also returned by ToString.
        /// </summary>
        public string Parameters
        {
            get { return parameters; }
        }

        #endregion
        public override string ToString()
        {
            return parameters;
        }
    }
}
