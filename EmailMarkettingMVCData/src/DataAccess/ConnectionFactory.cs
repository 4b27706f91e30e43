using System.Configuration;
using System.Data.Common;

namespace EmailMarketting.MVC.Data.DataAccess
{
    /// <summary>
    /// Makes the connection of a connection string with the ADO.NET provider named by its
    /// providerName (registered under system.data/DbProviderFactories); no providerName means
    /// SQL Server (System.Data.SqlClient). The connection is returned closed.
    /// </summary>
    public static class ConnectionFactory
    {
        public static DbConnection CreateConnection(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            string providerName = string.IsNullOrEmpty(settings.ProviderName) ? "System.Data.SqlClient" : settings.ProviderName;
            DbConnection connection = DbProviderFactories.GetFactory(providerName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }
}
