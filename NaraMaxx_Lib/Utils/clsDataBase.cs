using System;
using System.Data;
using System.Data.SqlClient;

namespace NaraMaxx_Lib.Utils
{
    /// <summary>
    /// One SQL Server connection. SQL errors are thrown to the caller.
    /// </summary>
    public class clsDataBase
    {
        public enum ConnectionType { CUSTOM_QUERY }

        private SqlConnection sqlConnection;

        public string ConnectionString { get; private set; }

        /// <summary>
        /// Opens the connection. Returns "" on success, else the error text.
        /// </summary>
        public string Connect(string strServer, string strDatabase, string strUser, string strPassword, ConnectionType connectionType, string strAppName)
        {
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = strServer;
                builder.InitialCatalog = strDatabase;
                builder.UserID = strUser;
                builder.Password = strPassword;
                builder.ApplicationName = strAppName;
                sqlConnection = new SqlConnection(builder.ConnectionString);
                sqlConnection.Open();
                ConnectionString = builder.ConnectionString;
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private SqlCommand Komut(string strSql)
        {
            return new SqlCommand(strSql, sqlConnection);
        }

        /// <summary>
        /// The first cell as text; null when there is no row or the cell is NULL.
        /// </summary>
        public string ExecuteDataCell(string strSql)
        {
            object value = Komut(strSql).ExecuteScalar();
            return value == null || value == DBNull.Value ? null : value.ToString();
        }

        public int ExecuteResult(string strSql)
        {
            return Komut(strSql).ExecuteNonQuery();
        }

        public DataTable ExecuteDataTable(string strSql)
        {
            DataTable table = new DataTable();
            new SqlDataAdapter(Komut(strSql)).Fill(table);
            return table;
        }
    }
}
