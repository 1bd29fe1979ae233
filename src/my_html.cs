/*
 * Builds an HTML table of one model table, keeping only rows inside every numeric range named in
 * search. liebiao splits search, such as t=x&price=BETWEEN 1 and 9, into a model name and range
 * tuples. It then finds the matching u1 in the Model table and writes encoded headers and cells,
 * asking zai_qujian about each row. search must be set before liebiao runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;

//页面输出类
public class my_html
{
    //搜索条件
    public string search;

    //列出模型中落在搜索条件每个区间里的记录
    public string liebiao()
    {
        string prefix = ConfigurationManager.AppSettings["Prefix"];
        string model = "";
        DataTable dt = null;
        //区间条件：字段、下限、上限，不是区间的值不算
        List<Tuple<string, double, double>> tiaojian = new List<Tuple<string, double, double>>();
        foreach (string dui in search.Split('&'))
        {
            string[] kv = dui.Split(new char[] { '=' }, 2);
            // Four parts come only from the exact case-sensitive form "BETWEEN lo and hi", so
            // price=BETWEEN 1 and 9 adds ("price", 1, 9).
            string[] qujian = kv.Length == 2 ? kv[1].Split(' ') : new string[0];
            double a, b;
            if (kv[0] == "t" && kv.Length == 2)
            {
                // A later t entry replaces an earlier one.
                model = prefix + kv[1];
            }
            else if (qujian.Length == 4 && qujian[0] == "BETWEEN" && qujian[2] == "and"
                && double.TryParse(qujian[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && double.TryParse(qujian[3], NumberStyles.Float, CultureInfo.InvariantCulture, out b))
            {
                tiaojian.Add(Tuple.Create(kv[0], a, b));
            }
        }
        //表名只取自模型表，不拼入请求中的值
        foreach (DataRow m in new my_conn().GetTable("select u1 from " + prefix + "Model").Rows)
        {
            if (m["u1"].ToString() == model)
            {
                dt = new my_conn().GetTable("select * from " + m["u1"]);
            }
        }
        // dt stays null when no u1 equals prefix plus t, so the page gets an empty string and not
        // an empty table.
        if (dt == null)
        {
            return "";
        }
        StringBuilder html = new StringBuilder("<table>\n<tr>");
        foreach (DataColumn c in dt.Columns)
        {
            html.Append("<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>");
        }
        html.Append("</tr>\n");
        foreach (DataRow r in dt.Rows)
        {
            if (zai_qujian(r, tiaojian))
            {
                html.Append("<tr>");
                foreach (object v in r.ItemArray)
                {
                    html.Append("<td>" + HttpUtility.HtmlEncode(v.ToString()) + "</td>");
                }
                html.Append("</tr>\n");
            }
        }
        return html.Append("</table>").ToString();
    }

    //记录是否落在每个区间里，表中没有的字段不算
    private bool zai_qujian(DataRow r, List<Tuple<string, double, double>> tiaojian)
    {
        foreach (Tuple<string, double, double> q in tiaojian)
        {
            double v;
            // A range on a column the table lacks is skipped. DBNull or non-numeric text fails,
            // and bounds are inclusive, so 9 passes BETWEEN 1 and 9.
            if (r.Table.Columns.Contains(q.Item1)
                && (!double.TryParse(Convert.ToString(r[q.Item1], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out v) || v < q.Item2 || v > q.Item3))
            {
                return false;
            }
        }
        return true;
    }
}
