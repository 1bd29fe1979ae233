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
            dt.Load(cmd.ExecuteReader());
        }
        return dt;
    }

    //执行增删改语句
    public void genxin(string sql)
    {
        using (DbConnection conn = dakai())
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }
}
