namespace ProbitAPI.Global
{
    public static partial class Defines
    {
    /// <summary>
    /// Result of the procedure execution
    /// </summary>
    public enum eProbitResult
    {
        /// <summary>
        /// Неизвестный результат
        /// </summary>
        UNKNOWN = -1,
        /// <summary>
        /// Процедура выполнена
        /// </summary>
        OK = 0,
        /// <summary>
        /// Операция выполнена с ошибкой
        /// </summary>
        EXECUTION_ERROR = 1
    }

}
}
