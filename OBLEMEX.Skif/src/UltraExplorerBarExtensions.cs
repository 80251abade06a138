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
            // The separator item is made once as a pattern; Separator hands out a new item of its
            // style on each call, since an item can belong to one group only.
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
            get
            {
                UltraExplorerBarItem item = new UltraExplorerBarItem();
                item.Settings.Style = separator.Settings.Style;
                return item;
            }
        }
    }
    #endregion
}
