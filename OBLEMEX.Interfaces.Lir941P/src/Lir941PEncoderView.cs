/*
 * Formats one coordinate of a Lir941PEncoder as text on top of the common EncoderView. The
 * constructor picks the seconds-per-count factor for angular encoders. MakeView reports alarm,
 * missing format or missing point before calling the format handler, and the DMS formats split off
 * revolution counts when the encoder has extended data bits.
 */
using System;
using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir941P
{
    public class Lir941PEncoderView : EncoderView
    {
        private Lir941PEncoder lir941PEncoder;

        public Lir941PEncoderView(Lir941PEncoder encoder, int coordinateKey)
            : base(encoder, coordinateKey)
        {
            lir941PEncoder = encoder;
            if (encoder.EncoderType == EncoderType.Angular)
                if (lir941PEncoder.Capacity != 0)
                {
                    // Seconds per count: a full circle spread over 2^capacity counts, so capacity
                    // 13 gives one circle over 8192 counts.
                    angularFactor = AngularFormat.SecPerCircle / (1L << lir941PEncoder.Capacity);
                }
                else
                    angularFactor = AngularFormat.SecPerQuarterCircle / encoder.Discontinuity;
        }

        protected override string MakeView()
        {
            if (lir941PEncoder == null)
                return "";

            // The alarm check comes first, so an alarmed encoder shows ALARM even without a format
            // or a point.
            if (lir941PEncoder.GotAlarmBit)
                return "ALARM";

            if (fHandler == null)
                return "No format";
            
            if (coordinate == int.MaxValue)
                return "No point";

            return fHandler();
        }

        protected override string ToRDMSFormat()
        {
            if (lir941PEncoder.ExtendedCapacity == 0)
                return base.ToRDMSFormat();

            // With capacity 13, coordinate 28672 splits into 3 revolutions and fraction 4096, half
            // a circle before the offset is added.
            int rotations = coordinate >> lir941PEncoder.Capacity;
            int fractionPart = coordinate & ((1 << lir941PEncoder.Capacity) - 1);


            double angle = fractionPart * angularFactor + offset;
            angle = Math.Abs(angle);
            return string.Format("{0}/{1}°{2}´{3}´´", rotations, AngularFormat.GetDegrees(angle).ToString("000"),
                                AngularFormat.GetMinutes(angle).ToString("00"),
                                AngularFormat.GetSeconds(angle).ToString("00"));
        }

        protected override string ToDMSFormat()
        {
            if (lir941PEncoder.ExtendedCapacity == 0)
                return base.ToDMSFormat();

            // Only the angle within one revolution is shown; the revolution count is dropped.
            int fractionPart = this.coordinate & ((1 << lir941PEncoder.Capacity) - 1);
            double angle = fractionPart * angularFactor + offset;
            angle = Math.Abs(angle);
            return string.Format("{0}°{1}´{2}´´",
                                AngularFormat.GetDegrees(angle).ToString("000"),
                                AngularFormat.GetMinutes(angle).ToString("00"),
                                AngularFormat.GetSeconds(angle).ToString("00"));
        }
    }
}
