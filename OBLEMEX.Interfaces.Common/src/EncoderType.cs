using System;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Тип шкалы на которую настроен энкодер.
    /// </summary>
    [Serializable]
    public enum EncoderType : byte
    {
        /// <summary>
        /// Линейный тип.
        /// </summary>
        Linear = 0,
        /// <summary>
        /// Угловой тип.
        /// </summary>
        Angular = 1,
    }
}
