// log4net reads its configuration (the log file) from the program's App.config.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
