using System;

namespace OBLEMEX.Peltatra.PCIHardwareDebugger {
    [Flags]
	public enum ChannelIdentifier : byte {
	    CurrentPoint = 0,			// Код текущей точки
	    ExternalSignalPoint = 1,	/* код точки с признаком "Есть внешний сигнал",
	                                   которая была прочитана в ПЗУ непосредственно перед этой точкой */
	    ReferenceMarkPoint = 2		/* код точки с признаком "Есть метка опорной точки",
	                                   которая была прочитана в ПЗУ непосредственно перед этой точкой */
    }
}
