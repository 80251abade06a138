using System;
using System.Collections.Generic;

namespace OBLEMEX.Interfaces.Common
{
    /// <summary>
    /// Вспомогательная статическая структура, содержащая методы для разарезания строк инициализации и доступа к параметрам.
    /// </summary>
    public static class SettingsHelper
    {
        private const char SEPARATOR = ';';
        private const char ASSIGN_SYMBOL = '=';

        /// <summary>
        /// Создает из входной строки словарь, ключами которого являются имя параметра, а значениями - его значения.
        /// </summary>
        /// <param name="input">Строка инициализации, из которой необходимо составить словарь.</param>
        /// <exception cref="ArgumentException">Неправильный формат строки инициализации.</exception>
        /// <returns>Возвращает <see cref="System.Collections.Generic.Dictionary&lt;String,String&gt; словарь параметров строки инициализации.</returns>
        public static Dictionary<string, string> MakeDictionary(string input)
        {
            // Splitting on ';' keeps empty pieces, so an empty input or a trailing separator gives
            // a piece without '=' and the method throws ArgumentException.
            string[] pairs = input.Split(SEPARATOR);
            Dictionary<string, string> d = new Dictionary<string, string>(pairs.Length);
            string[] keyValue;
            foreach (string p in pairs)
            {
                // A value that itself contains '=' splits into three parts and is rejected as a
                // wrong format.
                keyValue = p.Split(ASSIGN_SYMBOL);
                if (keyValue.Length != 2)
                {
                    throw new ArgumentException("Wrong format of initialization string.", "input");
                }
                // Keys and values are lower-cased and trimmed, so lookups must use lower-case
                // names; a repeated key makes Dictionary.Add throw ArgumentException.
                d.Add(keyValue[0].ToLower().Trim(), keyValue[1].ToLower().Trim());
            }
            return d;
        }

        /// <summary>
        /// Возвращает параметр с заданным именем из заданной строки инициализации.
        /// </summary>
        /// <param name="name">Имя запрашиваемого параметра.</param>
        /// <param name="initStr">Строка инициализации.</param>
        /// <returns>Значение параметра.</returns>
        public static string GetParameter(string name, string initStr)
        {
            string value = null;
            // This is a plain, case-sensitive substring search, so a name that is part of a longer
            // name matches the first occurrence, e.g. "addr" inside "baseaddr=5". Returns null
            // when the name or a following '=' is missing; the value is not trimmed.
            int idx = initStr.IndexOf(name);
            if (idx != -1)
            {
                int l = initStr.IndexOf(ASSIGN_SYMBOL, idx);
                if (l != -1)
                {
                    int r = initStr.IndexOf(SEPARATOR, l);
                    if (r == -1)
                        r = initStr.Length;
                    value = initStr.Substring(l + 1, r - l - 1);
                }
            }
            return value;
        }
    }
}
