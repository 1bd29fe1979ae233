//SQL Server 的替身：本机没有 SQL Server，这个 ADO.NET 提供程序把每条语句交给 SQLite（Mono.Data.Sqlite），只把 select top N ... 改写成 select ... limit N
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

public class SqlServerStandin : DbProviderFactory
{
    //DbProviderFactories 按这个字段取得实例
    public static readonly SqlServerStandin Instance = new SqlServerStandin();

    public override DbConnection CreateConnection()
    {
        return new SqlServerStandinConnection();
    }
}

//包着 SqliteConnection 的连接
public class SqlServerStandinConnection : DbConnection
{
    public SqliteConnection inner = new SqliteConnection();

    public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
    public override string Database { get { return inner.Database; } }
    public override string DataSource { get { return inner.DataSource; } }
    public override string ServerVersion { get { return inner.ServerVersion; } }
    public override ConnectionState State { get { return inner.State; } }
    public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
    public override void Open() { inner.Open(); }
    public override void Close() { inner.Close(); }

    protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
    {
        return inner.BeginTransaction(isolationLevel);
    }

    protected override DbCommand CreateDbCommand()
    {
        return new SqlServerStandinCommand(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            inner.Dispose();
        }
        base.Dispose(disposing);
    }
}

//包着 SqliteCommand 的命令，执行前改写 top N
public class SqlServerStandinCommand : DbCommand
{
    private SqlServerStandinConnection conn;
    private SqliteCommand inner = new SqliteCommand();
    /// <summary>
    /// Only a leading select top N is rewritten; other T-SQL that SQL Server would accept reaches
    /// SQLite unchanged and may fail there.
    /// </summary>
    private static Regex top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

    public SqlServerStandinCommand(SqlServerStandinConnection c)
    {
        DbConnection = c;
    }

    /// <summary>
    /// The getter returns the rewritten text, so select top 5 * from t reads back as select * from
    /// t limit 5, unlike SqlCommand, which returns the text as it was set.
    /// </summary>
    public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = top.Replace(value, "select $2 limit $1"); } }
    public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
    public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
    public override bool DesignTimeVisible { get; set; }
    public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
    protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
    protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }

    protected override DbConnection DbConnection
    {
        get { return conn; }
        set { conn = (SqlServerStandinConnection)value; inner.Connection = conn == null ? null : conn.inner; }
    }

    public override void Cancel() { inner.Cancel(); }
    public override void Prepare() { inner.Prepare(); }
    public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
    public override object ExecuteScalar() { return inner.ExecuteScalar(); }
    protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
}
