namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Result received by the Answer callback
    /// </summary>
    public enum eProbitAnswerResult
    {
        /// <summary>
        /// Неизвестный результат
        /// </summary>
        UNKNOWN = -1,
        /// <summary>
        /// Время ответа истекло
        /// </summary>
        TIMEOUT = -2,
        /// <summary>
        /// Потеря пакета
        /// </summary>
        PACKET_LOST = -3,
        /// <summary>
        /// Потеря потока данных
        /// </summary>
        STREAM_LOST = -4,
        /// <summary>
        /// Потеря соединения
        /// </summary>
        CONNECTION_LOST = -5,
        /// <summary>
        /// Бутлоадер запущен
        /// </summary>
        BOOT_COMPLETE = -6,
        /// <summary>
        /// Отладочные данные
        /// </summary>
        DEBUG_DATA = -7,
        /// <summary>
        /// Процедура выполнена
        /// </summary>
        OK = 0,
        /// <summary>
        /// Операция выполнена с ошибкой
        /// </summary>
        EXECUTION_ERROR = 1,
        /// <summary>
        /// Обновление методом Stream: Текущий процент выполнения [%]
        /// </summary>
        UPDATE = 2,        
        /// <summary>
        /// Names the bench gives to the results above
        /// </summary>
        ANSWERMSG_OK = OK,
        BROADCASTMSG_OK = UPDATE,
        EXECUTION_DENIED_RECEIVED = EXECUTION_ERROR,
        STOP_REQUEST_RECEIVED = DEBUG_DATA,
        BLOCK_RECEIVE_CALLED = PACKET_LOST,
        /// <summary>
        /// Frame results the bench handles that this device does not report
        /// </summary>
        FAILURE = 3,
        FRAME_EXECUTION_DENIED_RECEIVED = 4,
        FRAME_TIMEOUT_RECEIVED = 5,
    }

}
}
