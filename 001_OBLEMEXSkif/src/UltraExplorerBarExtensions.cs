using Infragistics.Win.UltraWinExplorerBar;

namespace OBLEMEX.Skif
{
    #region UltraExplorerBarExtensions
    /// <summary>
    /// Содержит расширения UltraWinExplorerBar.
    /// </summary>
    public static class UltraExplorerBarExtensions
    {
        #region Fields
        /// <summary>
        /// линия-разделитель для компонента explorerBar
        /// </summary>
        static readonly UltraExplorerBarItem separator;
        #endregion

        /// <summary>
        /// Инициализирует статический класс
        /// </summary>
        static UltraExplorerBarExtensions() 
        {
            // One shared separator item is created once and handed out by Separator; every caller
            // that adds it to a group receives this same instance, not a copy.
            separator = new UltraExplorerBarItem();
            // Setting the style to Separator makes the item draw as a dividing line.
            separator.Settings.Style = ItemStyle.Separator;
        }

        /// <summary>
        /// Предоставляет линию-разделитель
        /// </summary>
        /// <value>Значение линии-разделителя.</value>
        public static UltraExplorerBarItem Separator
        {
            get { return separator; }
        }
    }
    #endregion
}
