using System;

namespace OBLEMEX.Peltatra.PCIHardwareDebugger {
    [Flags]
	public enum ChannelState : byte {
		ExternalSignalReceived = 0x01,	// Есть внешний сигнал
		ExternalSignalLost = 0x02,	    // Потерян внешний сигнал
		ReferenceMarkReceived = 0x04,	// Есть метка вершины
		ReferenceMarkLost = 0x08,	    // Потеряна метка вершины
		ABFrontError = 0x20	            // Ошибка фронта или спада сигнала А иди Б
	}
}
