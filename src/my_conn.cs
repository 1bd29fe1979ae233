/*
 * Each call opens its own connection through dakai and disposes of it before returning, so no
 * connection or transaction spans two calls. GetTable returns the rows of a query, and genxin runs
 * a write with positional parameters.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

//数据库操作类，连接串与提供程序取自 web.config 的 conn
public class my_conn
{
    //打开连接
    private DbConnection dakai()
    {
        ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["conn"];
        // If there is no conn entry, cs is null and this line throws; a provider name that is not
        // registered makes GetFactory throw.
        DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection();
        conn.ConnectionString = cs.ConnectionString;
        conn.Open();
        return conn;
    }

    //返回查询结果
    public DataTable GetTable(string sql)
    {
        DataTable dt = new DataTable();
        using (DbConnection conn = dakai())
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Load reads the whole result before the using block closes the connection, so the
            // returned DataTable stays usable afterwards.
            dt.Load(cmd.ExecuteReader());
        }
        return dt;
    }

    //执行增删改语句，语句中的 @p0、@p1… 依次取 canshu 的值，返回改到的行数
    public int genxin(string sql, params object[] canshu)
    {
        using (DbConnection conn = dakai())
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < canshu.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = canshu[i];
                cmd.Parameters.Add(p);
            }
            return cmd.ExecuteNonQuery();
        }
    }
}
