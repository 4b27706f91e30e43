using log4net;
using log4net.Core;

namespace ValneTec.MVC.DravoZa.Web.Helper
{
    /// <summary>
    /// Static wrapper over one log4net logger. Configured once from the "log4net" section of
    /// the config file, or with the console appender when that section is absent.
    /// </summary>
    public static class Log4Net
    {
        private static readonly ILog log;

        static Log4Net()
        {
            if (System.Configuration.ConfigurationManager.GetSection("log4net") != null)
                log4net.Config.XmlConfigurator.Configure();
            else
                log4net.Config.BasicConfigurator.Configure();
            log = LogManager.GetLogger(typeof(Log4Net));
        }

        public static void WriteLog(Level level, string message)
        {
            log.Logger.Log(typeof(Log4Net), level, message, null);
        }
    }
}
