namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Делегат, использующийся при событии прибытия новой информации внешних входов.
    /// </summary>
    /// <param name="source">Интерфейс создавший событие.</param>
    /// <param name="args">Данные события.</param>
    public delegate void ExternalSignalEventHandler(IInterface source, ExternalSignalEventArgs args);
}
