/*
 * Keeps the position data for one encoder channel: six coordinate slots, the last raw hardware
 * count, and the status and state bytes. Lir940PInterface polls the board, writes Counter, Status
 * and State, and adds each count change to the coordinate slots. Setting Status copies the current
 * absolute and relative positions into the external-signal or reference-mark slots. A slot holding
 * int.MaxValue has no point yet. CreateView wraps a slot key in a Lir940PEncoderView for display.
 */
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir940P
{
    public class Lir940PEncoder : IEncoder
    {
        /// <summary>
        /// Sets the size of the coordinates array, so the six key constants below, 0 to 5, are the
        /// only valid indexer keys.
        /// </summary>
        public const int SupportedCoordinates = 6;
        //Coordinates
        public const int AbsolutePointKey = 0;
        public const int RelativePointKey = 1;
        public const int RelativeExternalPointKey = 2;
        public const int AbsoluteExternalPointKey = 3;
        public const int RelativeReferencePointKey = 4;
        public const int AbsoluteReferencePointKey = 5;
        
        private int status;
        private int state;
        private int address;
        private double discontinuity;
        private EncoderType encoderType;
        private string parameters;
        
        private Lir940PInterface parent;
        private int[] coordinates;
        /// <summary>
        /// Starts at int.MaxValue, but Lir940PInterface.CreateEncoder overwrites it with a live
        /// hardware read before the encoder is first polled.
        /// </summary>
        private int counter = int.MaxValue;

        //Constructor
        internal Lir940PEncoder(Lir940PInterface parent, string initStr)
        {
            // Initialize runs before parent and parameters are assigned, so a failed encoder is
            // never given its interface.
            if (!Initialize(initStr))
            {
                throw new InitializationException("Не удалось создать преобразователь.");
            }
            this.parent = parent;
            this.parameters = initStr;
        }

        /// <summary>
        /// Returns false at the first missing key, leaving coordinates null. A present but
        /// malformed value does not return false: the exception from double.Parse (current
        /// culture), int.Parse or Enum.Parse propagates out of the constructor.
        /// </summary>
        private bool Initialize(string initStr)
        {
            bool result = false;
            var paramsDict = SettingsHelper.MakeDictionary(initStr);
            string value = string.Empty;
            if (paramsDict.TryGetValue("discontinuity", out value))
            {
                discontinuity = double.Parse(value);
            }
            else
            {
                return result;
            }

            if (paramsDict.TryGetValue("address", out value))
            {
                address = int.Parse(value);
            }
            else
            {
                return result;
            }

            if (paramsDict.TryGetValue("type", out value))
            {
                // The true argument makes the match against EncoderType names case-insensitive.
                encoderType = (EncoderType)System.Enum.Parse(typeof(EncoderType), value, true);
            }
            else
            {
                return result;
            }
            // Every slot starts at int.MaxValue, meaning "no point". Only the relative slot is
            // zeroed, so relative counting starts at once. The absolute slot stays unset until a
            // reference mark arrives, because Update only adds to it once it differs from
            // int.MaxValue.
            coordinates = new int[SupportedCoordinates];
            for (int i = 0; i < coordinates.Length; i++)
            {
                coordinates[i] = int.MaxValue;
            }
            coordinates[RelativePointKey] = 0;
            result = true;
            return result;
        }


        //Properties
        public int Address
        {
            get { return address; }
        }

        public double Discontinuity
        {
            get { return discontinuity; }
        }

        public EncoderType EncoderType
        {
            get { return encoderType; }
        }

        /// <summary>
        /// The key indexes the array directly, so a key outside 0 to 5 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int this[int coordinateKey]
        {
            get { return coordinates[coordinateKey]; }
            set { coordinates[coordinateKey] = value; }
        }

        public int CoordinateCount
        {
            get
            {
                return coordinates.Length;
            }
        }

        public IEncoderView CreateView(int coordinateKey)
        {
            return new Lir940PEncoderView(this, coordinateKey);
        }
        
        public IInterface Interface
        {
            get { return parent; }
        }

        public int Status
        {
            get { return status; }
            // Positions are latched at the moment the status is assigned, so Update must move the
            // coordinates before it sets Status. On a reference mark with no absolute origin, the
            // absolute position is set to 0, which makes the mark the origin. For example,
            // relative 150 with absolute unset gives absolute 0 and reference points of 0 and 150.
            set
            {
                status = value;
                if (ExternalSignalReceived)
                {
                    coordinates[RelativeExternalPointKey] = coordinates[RelativePointKey];
                    coordinates[AbsoluteExternalPointKey] = coordinates[AbsolutePointKey];
                }
                if (ReferenceMarkReceived)
                {
                    if (coordinates[AbsolutePointKey] == int.MaxValue)
                    {
                        coordinates[AbsolutePointKey] = 0;
                    }
                    coordinates[AbsoluteReferencePointKey] = coordinates[AbsolutePointKey];
                    coordinates[RelativeReferencePointKey] = coordinates[RelativePointKey];
                }
            }
        }

        public bool ExternalSignalReceived
        {
            get
            {
                // This is an exact comparison, not a flag test, so a combined status of 0x03
                // counts as neither an external signal nor a reference mark.
                return status == (int)LIR940PStatus.ExternalSignalPoint;
            }
        }

        public bool ReferenceMarkReceived
        {
            get
            {
                return status == (int)LIR940PStatus.ReferenceMarkPoint;
            }
        }

        public int State
        {
            get { return state; }
            set { state = value; }
        }

        public int Counter
        {
            get { return counter; }
            internal set { counter = value; }
        }

        public string Parameters { get { return parameters; } }

        public override string ToString()
        {
            return parameters;
        }
    }
}
