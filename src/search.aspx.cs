/// <summary>
/// Page that, on its first load, URL-decodes the request's query string, rewrites fixed range
/// labels into SQL-style BETWEEN clauses, and stores the result in my_h.search.
/// </summary>
public class search : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }

    public string set_str(string query_string) {
        // Decoding first lets the plain-text labels below match an encoded query string.
        query_string = Server.UrlDecode(query_string);
        // Each Replace swaps one exact label for a range; for example, 60-80 becomes BETWEEN 60
        // and 80, and open-ended labels get 0 or 1000 as the missing bound.
        query_string = query_string.Replace("60以下", "BETWEEN 0 and 60");
        query_string = query_string.Replace("60-80", "BETWEEN 60 and 80");
        query_string = query_string.Replace("80-100", "BETWEEN 80 and 100");
        query_string = query_string.Replace("100-120", "BETWEEN 100 and 120");
        query_string = query_string.Replace("120-140", "BETWEEN 120 and 140");
        query_string = query_string.Replace("140-160", "BETWEEN 140 and 160");
        query_string = query_string.Replace("160-180", "BETWEEN 160 and 180");
        query_string = query_string.Replace("180-200", "BETWEEN 180 and 200");
        query_string = query_string.Replace("200以上", "BETWEEN 200 and 1000");


        // The 万 suffix is dropped, so 2-3万 yields BETWEEN 2 and 3.
        query_string = query_string.Replace("2万以下", "BETWEEN 0 and 2");
        query_string = query_string.Replace("2-3万", "BETWEEN 2 and 3");
        query_string = query_string.Replace("3-4万", "BETWEEN 3 and 4");
        query_string = query_string.Replace("4-5万", "BETWEEN 4 and 5");
        query_string = query_string.Replace("5-6万", "BETWEEN 5 and 6");
        query_string = query_string.Replace("6-7万", "BETWEEN 6 and 7");
        query_string = query_string.Replace("7-8万", "BETWEEN 7 and 8");
        query_string = query_string.Replace("8-9万", "BETWEEN 8 and 9");
        query_string = query_string.Replace("9-10万", "BETWEEN 9 and 10");
        query_string = query_string.Replace("10万以上", "BETWEEN 10 and 1000");
        return query_string;
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        // Postbacks skip this, so my_h.search is set only on the page's initial request.
        if (!(this.Page.IsPostBack)) {
            my_h.search = set_str(Request.QueryString.ToString());
        }
    }

    /// <summary>建立类实例</summary>
    my_conn my_c = new my_conn();
    /// <summary>建立类实例</summary>
    my_basic my_b = new my_basic();
    /// <summary>建立类实例</summary>
    protected my_html my_h = new my_html();
}
