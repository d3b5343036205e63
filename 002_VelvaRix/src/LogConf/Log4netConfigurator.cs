using System;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace ElneRia.LogConf
{
  /// <summary>
  /// Small helper over the log4net configuration that App.config gives the program.
  /// </summary>
  public static class Log4netConfigurator
  {
    /// <summary>
    /// Sets the level from which log4net records entries, for every logger of the program.
    /// </summary>
    public static void LoggerLevel(Level level)
    {
      var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(Log4netConfigurator).Assembly);
      hierarchy.Root.Level = level;
      hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
    }
  }
}
