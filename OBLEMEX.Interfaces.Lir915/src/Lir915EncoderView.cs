/*
 * Formats one coordinate of a Lir915Encoder as text. For angular encoders the constructor sets
 * angularFactor, the seconds per encoder step. MakeView shows ALARM for that status. When the
 * encoder has an extended capacity, the two DMS overrides treat the low Capacity bits as the angle
 * within one turn.
 */
using System;

using OBLEMEX.Interfaces.Common;

namespace OBLEMEX.Interfaces.Lir915
{
    public class Lir915EncoderView : EncoderView
    {
        Lir915Encoder lir915Encoder;
        public Lir915EncoderView(Lir915Encoder encoder, int coordinateKey)
            : base(encoder, coordinateKey)
        {
            lir915Encoder = encoder;
            if (encoder.EncoderType == EncoderType.Angular)
            {
                if (lir915Encoder.Capacity == 0)
                {
                    angularFactor = AngularFormat.SecPerQuarterCircle / encoder.Discontinuity;
                }
                else
                {
                    // With a capacity, one full turn spans 2^Capacity steps, so with Capacity 12
                    // each step is SecPerCircle / 4096 seconds.
                    angularFactor = AngularFormat.SecPerCircle / (1L << encoder.Capacity);
                }
            }
        }

        protected override string MakeView()
        {
            // ALARM is the only status shown as an alarm; every other status falls through to
            // the normal view.
            if (status != Status.ALARM)
                return base.MakeView();
            else
                return "ALARM";
        }

        protected override string ToRDMSFormat()
        {
            if (lir915Encoder.ExtendedCapacity == 0)
                return base.ToRDMSFormat();
            // Bits above Capacity count whole turns: with Capacity 12, coordinate 8193 gives 2
            // rotations and fractionPart 1.
            int rotations = coordinate >> lir915Encoder.Capacity;
            int fractionPart = coordinate & ((1 << lir915Encoder.Capacity) - 1);
            double secs = (fractionPart * angularFactor) + offset;
            // The sign of the offset-shifted angle is dropped, so only its magnitude is shown.
            secs = Math.Abs(secs);
            return string.Format("{0}/{1}°{2}´{3}´´",
                rotations,
                AngularFormat.GetDegrees(secs).ToString("000"),
                AngularFormat.GetMinutes(secs).ToString("00"),
                AngularFormat.GetSeconds(secs).ToString("00"));
        }

        protected override string ToDMSFormat()
        {
            if (lir915Encoder.ExtendedCapacity == 0)
                return base.ToDMSFormat();
            // Unlike ToRDMSFormat, the turn count is dropped and only the angle within one turn is
            // shown.
            int fractionPart = coordinate & ((1 << lir915Encoder.Capacity) - 1);
            double secs = (fractionPart * angularFactor) + offset;
            secs = Math.Abs(secs);
            return string.Format("{0}°{1}´{2}´´",
                AngularFormat.GetDegrees(secs).ToString("000"),
                AngularFormat.GetMinutes(secs).ToString("00"),
                AngularFormat.GetSeconds(secs).ToString("00"));
        }
    }
}
