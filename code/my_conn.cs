using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>
/// Runs the pages' SQL against PostgreSQL. The pages write SQL Server's "select top N ...",
/// which is turned into "select ... limit N" before a statement runs.
/// </summary>
public class my_conn
{
    private NpgsqlCommand command(NpgsqlConnection conn, string sql, object[] values)
    {
        Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
        if (top.Success)
        {
            sql = "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value;
        }
        NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
        for (int i = 0; i < values.Length; i++)
        {
            cmd.Parameters.AddWithValue("p" + i, values[i]);
        }
        return cmd;
    }

    private NpgsqlConnection open()
    {
        NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);
        conn.Open();
        return conn;
    }

    /// <summary>Rows of a query; values, where given, stand for @p0, @p1, ...</summary>
    public DataTable GetTable(string sql, params object[] values)
    {
        DataTable dt = new DataTable();
        using (NpgsqlConnection conn = open())
        using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(command(conn, sql, values)))
        {
            da.Fill(dt);
        }
        return dt;
    }

    /// <summary>Runs an insert, update or delete.</summary>
    public int genxin(string sql)
    {
        using (NpgsqlConnection conn = open())
        {
            return command(conn, sql, new object[0]).ExecuteNonQuery();
        }
    }
}
