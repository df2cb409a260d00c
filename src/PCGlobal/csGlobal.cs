using System.Configuration;

namespace PCGlobal
{
    /// <summary>
    /// Settings that every data class shares. Conn is the connection string of the calling
    /// program's config file, its connectionStrings entry named Conn.
    /// </summary>
    public class csGlobal
    {
        public string Conn
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["Conn"].ConnectionString;
            }
        }
    }
}
