using System;
using System.Text;

namespace Talritra.Interfaces
{
    /// <summary>
    /// Мета-интерфейс для ведения журнала работы.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Записать целиком в журнал работы.
        /// </summary>
        /// <param name="message">Строка для записи.</param>
        void Log(string message);

        /// <summary>
        /// Записать целиком в журнал работы.
        /// </summary>
        /// <param name="messages">Массив строк для записи.</param>
        void Log(string[] messages);

        /// <summary>
        /// Записать целиком в журнал работы.
        /// </summary>
        /// <param name="exception">Исключение типа <see cref="Exception"/>.</param>
        void Log(Exception exception);

        /// <summary>
        /// Записать целиком в журнал работы.
        /// </summary>
        /// <param name="message">Информационное сообщение.</param>
        /// <param name="exception">Исключение типа <see cref="Exception"/>.</param>
        void Log(string message, Exception exception);

        /// <summary>
        /// Записать целиком в журнал работы.
        /// </summary>
        /// <param name="data">Массив бинарных данных.</param>
        /// <param name="encoding">Перекодировка в <see cref="string"/>. Должна быть
        /// отличной от <c>null</c>.</param>
        void Log(byte[] data, Encoding encoding);
    }
}
