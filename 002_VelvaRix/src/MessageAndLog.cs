/*
 * Shows user messages and writes them to log4net: MessageAndLogger pops up the text when
 * ShowMessBox is set, then logs it as an error with an exception or as info without one, while
 * Logger only logs at error level.
 */
using log4net;
using ElneRia.LogConf;
using System;
using System.Reflection;

namespace VelvaRix
{
  static public class MessageAndLog
  {
    /// <summary>
    /// Shared switch; setting it false suppresses every popup from MessageAndLogger.
    /// </summary>
    public static bool ShowMessBox = true;

    private static readonly ILog _logger = LogManager
     .GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Метод сообщения пользовательского и сохранения лога
    /// </summary>
    /// <param name="message">Текст сообщения для пользователя</param>
    /// <param name="ex">Ошибка если имееется</param>
    public static void MessageAndLogger(string message,
                                        Exception ex = null)
    {
      if (ShowMessBox)
      {
        System.Windows.MessageBox.Show(message);
      }


      if (ex != null)
      {
        _logger.Error(message, ex);
        if (ex.InnerException != null) _logger.Error("Inner Exception: ", ex.InnerException);
      }
      else
      {
        // Info would be filtered out at Error level, so the level is opened to All for this one
        // write and then set to Error, whatever it was before the call.
        Log4netConfigurator.LoggerLevel(log4net.Core.Level.All);
        _logger.Info(message);

        Log4netConfigurator.LoggerLevel(log4net.Core.Level.Error);
      }
    }

    /// <summary>
    /// Метод вывода ошибки
    /// </summary>
    /// <param name="info">Информация</param>
    /// <param name="ex">Ошибка</param>
    public static void Logger(string info, Exception ex = null)
    {
      if (ex != null)
      {
        _logger.Error(info, ex);
        if (ex.InnerException != null) _logger.Error("Inner Exception: ", ex.InnerException);
      }
      else
      {
        _logger.Error(info);
      }
    }
  }
}
