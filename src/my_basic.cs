/*
 * Gathers small page helpers: a one-value database lookup through my_conn, URL-encoded cookie
 * reading and writing on the current HTTP context, single-quote doubling and MD5 hashing to hex.
 */
using System.Security.Cryptography;
using System.Text;
using System.Web;

//常用方法类
public class my_basic
{
    //取得一个字段的值
    public string get_value(string field, string table, string where)
    {
        // The caller passes the whole tail, such as a where clause, after the table name; with no
        // matching row Rows[0] throws rather than returning an empty string.
        return new my_conn().GetTable("select " + field + " from " + table + " " + where).Rows[0][field].ToString();
    }

    //读取cookie
    public string k_cookie(string name)
    {
        HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
        return cookie == null ? "" : HttpUtility.UrlDecode(cookie.Value);
    }

    //写入整站cookie
    public void c_cookie(string value, string name)
    {
        HttpCookie cookie = new HttpCookie(name, HttpUtility.UrlEncode(value));
        // Path "/" sends the cookie with every page of the site; no expiry is set, so it lasts
        // only for the browser session.
        cookie.Path = "/";
        HttpContext.Current.Response.Cookies.Add(cookie);
    }

    //转义单引号
    public string c_string(string s)
    {
        return s.Replace("'", "''");
    }

    //替换字符串
    public string tihuan(string s, string a, string b)
    {
        return s.Replace(a, b);
    }

    //md5加密
    public string md5(string s)
    {
        StringBuilder sb = new StringBuilder();
        foreach (byte b in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)))
        {
            // Each of the 16 hash bytes becomes two lowercase hex digits, so the result is 32
            // characters.
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
