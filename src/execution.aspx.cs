public class Execution : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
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
    
    private my_conn my_c = new my_conn();
    
    private my_basic my_b = new my_basic();
    
    public void set_user_sql(string type) {
        // 
        // 开始增加会员
        // 
        if ((type == "add")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            // Rows[0] throws when no Model row has this u1, so an unknown t value stops the
            // request with an exception before any write happens.
            System.Data.DataTable dt_model = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'"))));
            string model_id = dt_model.Rows[0]["id"].ToString();
            // Only fields that were actually posted with a value are selected, so columns left
            // empty on the form are not written and keep their defaults.
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            string sql = ("insert into " + (model + " "));
            sql = (sql + "(");
            int i = 0;
            // 
            // 取得字段
            // 
            for (; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    sql = (sql + dt.Rows[i]["u1"].ToString());
                }
                else {
                    sql = (sql + ("," + dt.Rows[i]["u1"].ToString()));
                }
            }
            // Rows whose model u3 equals "文章模型" get two extra columns, Filepath and classid, whose
            // values are appended after the field values further down.
            if ((dt_model.Rows[0]["u3"].ToString() == "文章模型")) {
                sql = (sql + ",Filepath,classid) values (");
            }
            else {
                sql = (sql + ") values (");
            }
            for (int j = 0; (j < dt.Rows.Count); j = (j + 1)) {
                if ((j == 0)) {
                    sql = (sql + this.get_kj(dt.Rows[j]["u6"].ToString(), dt.Rows[j]["u1"].ToString()));
                }
                else {
                    sql = (sql + ("," + this.get_kj(dt.Rows[j]["u6"].ToString(), dt.Rows[j]["u1"].ToString())));
                }
            }
            // 
            // 判断是不是文章模型
            // 
            if ((dt_model.Rows[0]["u3"].ToString() == "文章模型")) {
                System.DateTime date = System.DateTime.Now;
                // The path is the sort row's u7 followed by year, month and day with no zero
                // padding and a trailing slash, so the fifth day of the third month adds the year
                // then "35/".
                string path = (my_b.get_value("u7", (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "sort"), ("where id=" + (this.number_value(Request["classid"].ToString()) + "")))
                            + (date.Year.ToString() + (date.Month.ToString() + (date.Day.ToString() + "/"))));
                // classid goes through number_value, so a non-integer classid throws
                // FormatException instead of reaching the SQL text.
                sql = (sql + ((",\'" + (path + "\',")) 
                            + (this.number_value(Request["classid"].ToString()) + ")")));
            }
            else {
                sql = (sql + ")");
            }
            my_c.genxin(sql);
            try {
                // 
                // 增加文章日志
                // 
                string parentid = my_c.GetTable(("select top 1 id from " + (model + " order by id desc"))).Rows[0]["id"].ToString();
                // The log value joins table name, new row id and model id with the {fenge}
                // separator, for example table, 17 and 4 give table{fenge}17{fenge}4.
                string log = (model + ("{fenge}" + (parentid + ("{fenge}" + model_id))));
                // The session user is bound as @p0 and the client address goes into u3; the empty
                // catch below means a logging failure never blocks the redirect.
                my_c.genxin((("insert into " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                            + ("system (u1,u2,u3,u4) values(@p0" 
                            + ((",\'" + (log + ("\',\'" + (Request.UserHostAddress.ToString() + "\',\'文章审核\')"))))))), Session["user_id"] + "");
            }
            catch {
            }
            // The default message applies when tip_string is absent, because calling ToString on
            // the missing value throws and the catch keeps the default.
            string tip = "增加信息成功！马上跳转到一级页面！";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            // Concatenating with "" turns a missing referrer into an empty string instead of null.
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            // tihuan is applied to the return URL with "&" and a fixed token before it is placed
            // in errurl, so that errurl can carry a URL containing "&".
            Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                            + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
        }
        // 
        // 增加评论接口
        // 
        if ((type == "Commentadd")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            // Same model lookup as in add; a missing model row throws here.
            System.Data.DataTable dt_model = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'"))));
            string model_id = dt_model.Rows[0]["id"].ToString();
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            // The insert is built the same way as in add, so comments are stored as rows of the
            // model table.
            string sql = ("insert into " + (model + " "));
            sql = (sql + "(");
            int i = 0;
            // 
            // 取得字段
            // 
            for (; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    sql = (sql + dt.Rows[i]["u1"].ToString());
                }
                else {
                    sql = (sql + ("," + dt.Rows[i]["u1"].ToString()));
                }
            }
            if ((dt_model.Rows[0]["u3"].ToString() == "文章模型")) {
                sql = (sql + ",Filepath,classid) values (");
            }
            else {
                sql = (sql + ") values (");
            }
            for (int j = 0; (j < dt.Rows.Count); j = (j + 1)) {
                if ((j == 0)) {
                    sql = (sql + this.get_kj(dt.Rows[j]["u6"].ToString(), dt.Rows[j]["u1"].ToString()));
                }
                else {
                    sql = (sql + ("," + this.get_kj(dt.Rows[j]["u6"].ToString(), dt.Rows[j]["u1"].ToString())));
                }
            }
            // 
            // 判断是不是文章模型
            // 
            if ((dt_model.Rows[0]["u3"].ToString() == "文章模型")) {
                System.DateTime date = System.DateTime.Now;
                string path = (my_b.get_value("u7", (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + "sort"), ("where id=" + (this.number_value(Request["classid"].ToString()) + "")))
                            + (date.Year.ToString() + (date.Month.ToString() + (date.Day.ToString() + "/"))));
                sql = (sql + ((",\'" + (path + "\',")) 
                            + (this.number_value(Request["classid"].ToString()) + ")")));
            }
            else {
                sql = (sql + ")");
            }
            my_c.genxin(sql);
            // The sl_seo row is chosen by the posted u2 value; its n_write count is read,
            // incremented in code and written back in a separate update, e.g. 9 becomes 10.
            int n_write = int.Parse(my_b.get_value("n_write", "sl_seo", ("where id=" + this.number_value(my_b.c_string(Request["u2"])))));
            n_write++;
            my_c.genxin((("update sl_seo set n_write=" 
                        + (n_write + " where id=")) 
                        + this.number_value(my_b.c_string(Request["u2"]))));
            string tip = "增加信息成功！马上跳转到一级页面！";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            // Each successful branch redirects, and Response.Redirect(string) ends the response,
            // so later type checks are not reached.
            Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                            + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
        }
        // 
        // 修改会员
        // 
        if ((type == "edit")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            string model_id = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                            + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'")))).Rows[0]["id"].ToString();
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            // Builds column=value pairs separated by commas, e.g. "update T set u3='a',u5=12".
            string sql = ("update " + (model + " set "));
            for (int i = 0; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    sql = ((sql + dt.Rows[i]["u1"].ToString()) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
                else {
                    sql = ((sql + ("," + dt.Rows[i]["u1"].ToString())) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
            }
            // The target row comes from the id query value; number_value throws on a missing or
            // non-integer id, so no update runs then.
            sql = (sql + (" where id=" + this.number_value(Request.QueryString["id"].ToString())));
            my_c.genxin(sql);
            string tip = "修改信息成功！马上跳转到一级页面！";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                            + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
        }
        // 
        // 修改会员信息
        // 
        if ((type == "user_edit")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            string model_id = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                            + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'")))).Rows[0]["id"].ToString();
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            string sql = ("update " + (model + " set "));
            for (int i = 0; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    sql = ((sql + dt.Rows[i]["u1"].ToString()) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
                else {
                    sql = ((sql + ("," + dt.Rows[i]["u1"].ToString())) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
            }
            // The row is picked by the user name held in Session, not by anything posted, so a
            // visitor can only change the row stored at login.
            sql = (sql + " where u1=@p0");
            //会员以登陆时记在 Session 中的会员名为准，没有改到一行时提示登陆
            if ((my_c.genxin(sql, Session["user_id"] + "") == 0)) {
                // This redirect ends the response, so the success redirect below only runs when a
                // row was updated.
                Response.Redirect(("/err.aspx?err=没有登陆，请登陆后再修改&errurl=" + my_b.tihuan((Request.UrlReferrer + ""), "&", "fzw123")));
            }
            string tip = "修改信息成功！马上跳转到一级页面！";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                            + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
        }
        // 
        // 修改密码
        // 
        if ((type == "user_pwd")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            string model_id = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                            + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'")))).Rows[0]["id"].ToString();
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            string sql = ("update " + (model + " set "));
            for (int i = 0; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    sql = ((sql + dt.Rows[i]["u1"].ToString()) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
                else {
                    sql = ((sql + ("," + dt.Rows[i]["u1"].ToString())) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
            }
            // The old password is hashed the same way as at login, so the update only matches when
            // the stored u2 hash equals the hash of OldPassword.
            sql = ((sql + " where u1=@p0" 
                        + (" and u2=\'" 
                        + (my_b.md5(my_b.c_string(Request["OldPassword"].ToString())) + "\'"))));
            //原密码不对或者没有登陆时没有改到一行
            if ((my_c.genxin(sql, Session["user_id"] + "") == 0)) {
                Response.Redirect(("/err.aspx?err=原密码错误或者没有登陆，请确认后再修改&errurl=" + my_b.tihuan((Request.UrlReferrer + ""), "&", "fzw123")));
            }
            string tip = "修改信息成功！马上跳转到一级页面！";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                            + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
        }
        // 
        // 用户登陆
        // 
        if ((type == "login")) {
            // 
            // 首先判断属性是否是属于该模型
            // 
            string model = (System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString() + Request.QueryString["t"].ToString());
            string model_id = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                            + ("Model where u1=\'" + (model.Replace("\'", "\'\'") + "\'")))).Rows[0]["id"].ToString();
            System.Data.DataTable dt = my_c.GetTable((("select * from " + System.Configuration.ConfigurationSettings.AppSettings["Prefix"].ToString()) 
                        + (("Field where Model_id=" + (model_id + " and (")) 
                        + (this.user_sql(Request.Form.ToString()) + ")"))));
            // 
            // 开始查询用户
            // 
            string cookie_username = "";
            // 
            // cookie中要保存的用户名
            // 
            string cookie_password = "";
            // 
            // cookie中要保存的密码
            // 
            string sql = ("select * from " + (model + " where "));
            // The first field row supplies the cookie user name and every later row overwrites
            // cookie_password, so with more than two fields the last one in the order the Field
            // query returns them is kept; all conditions are joined with "and".
            for (int i = 0; (i < dt.Rows.Count); i = (i + 1)) {
                if ((i == 0)) {
                    cookie_username = this.cookie_get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString());
                    sql = ((sql + dt.Rows[i]["u1"].ToString()) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
                else {
                    cookie_password = this.cookie_get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString());
                    sql = ((sql + (" and " + dt.Rows[i]["u1"].ToString())) 
                                + ("=" + (this.get_kj(dt.Rows[i]["u6"].ToString(), dt.Rows[i]["u1"].ToString()) + "")));
                }
            }
            // A non-empty result means every posted field matched one row.
            System.Data.DataTable dt_user = my_c.GetTable(sql);
            string tip = "登陆成功，正在跳转会员主页!";
            try {
                tip = my_b.c_string(Request.QueryString["tip_string"].ToString());
            }
            catch {
            }
            //保存之后的转向地址
            string tipurl = (Request.UrlReferrer + "");
            try {
                tipurl = my_b.c_string(Request.QueryString["tipurl"].ToString());
            }
            catch {
            }
            if ((dt_user.Rows.Count > 0)) {
                // Cookie values come from cookie_get_kj, so the password cookie holds the hash,
                // not the typed text.
                my_b.c_cookie(cookie_username, "user_id");
                my_b.c_cookie(cookie_password, "user_pwd");
                my_b.c_cookie(dt_user.Rows[0]["id"].ToString(), "user_no");
                //修改会员信息与密码时以此认定会员
                Session["user_id"] = dt_user.Rows[0]["u1"];
                Response.Redirect((("/err.aspx?err=" + (tip + "&errurl=")) 
                                + (my_b.tihuan(tipurl, "&", "fzw123") + "")));
            }
            else {
                // On failure the visitor returns to the referrer rather than tipurl.
                Response.Redirect((("/err.aspx?err=会员名或者密码错误，请确认后在次登陆&errurl=" + my_b.tihuan((Request.UrlReferrer + ""), "&", "fzw123")) 
                                + ""));
            }
        }
    }
    
    /// <summary>
    /// Turns the raw form string into an OR filter on u1, e.g.
    /// "name=bob&amp;pwd=1&amp;x=3&amp;y=4&amp;note=" yields "u1='name' or u1='pwd'"; it returns an
    /// empty string when nothing qualifies.
    /// </summary>
    public string user_sql(string query_string) {
        string sql = "";
        string[] arr = query_string.Split(new char[] {
                    '&'});
        for (int i = 0; (i < arr.Length); i = (i + 1)) {
            // 
            // 以&分开之后的数组
            // 
            if (((arr[i].IndexOf("y=") != 0) 
                        && (arr[i].IndexOf("x=") != 0))) {
                // 
                // PHP中长应用中转换的东西有,.提交按钮x与y自动转换 以减号分类数组
                // 
                string[] genang = arr[i].Split(new char[] {
                            '='});
                // Only the value is URL-decoded; the key is used as it appears in the encoded form
                // string, and single quotes in it are doubled before quoting.
                if ((System.Web.HttpUtility.UrlDecode(genang[1]) != "")) {
                    if ((sql == "")) {
                        sql = (("u1=\'" 
                                    + (genang[0].Replace("\'", "\'\'") + "\'")) 
                                    + "");
                    }
                    else {
                        sql = ((sql + " or u1=\'") 
                                    + (genang[0].Replace("\'", "\'\'") + "\'"));
                    }
                }
            }
        }
        return sql;
    }
    
    /// <summary>
    /// Picks the SQL literal form from the field's u6 control type: text-like types are quoted
    /// after c_string, numbers are unquoted and passwords are quoted hashes.
    /// </summary>
    public string get_kj(string type, string id) {
        // 
        // 返回基本的传入数值
        // 返回字符串
        // 
        if (((((((type == "文本框") 
                    || (type == "文件框")) 
                    || (type == "缩略图")) 
                    || (type == "文本域")) 
                    || (type == "时间框")) 
                    || (type == "编辑器"))) {
            return ("\'" + (my_b.c_string(Request.Form[id].ToString()) + "\'"));
        }
        if ((type == "数字")) {
            // Parsing with the invariant culture and Float style normalises the text, e.g. "1e3"
            // becomes 1000 and "12.50" stays 12.50; non-numeric input throws FormatException.
            return (decimal.Parse(Request.Form[id].ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture) + "");
        }
        if ((type == "密码框")) {
            // Password fields are stored as the md5 of the cleaned input, which matches the
            // comparisons made in login and user_pwd.
            return ("\'" + (my_b.md5(my_b.c_string(Request.Form[id].ToString())) + "\'"));
        }
        // 
        // 返回字符串
        // 
        return ("\'" + (Request.Form[id].ToString().Replace("\'", "\'\'") + "\'"));
    }
    
    /// <summary>
    /// Gives the same value as get_kj but without SQL quotes, for storing in cookies; password
    /// fields still come back hashed.
    /// </summary>
    public string cookie_get_kj(string type, string id) {
        // 
        // 返回基本的传入数值
        // 返回字符串
        // 
        if ((type == "密码框")) {
            return (my_b.md5(my_b.c_string(Request.Form[id].ToString())) + "");
        }
        // 
        // 返回字符串
        // 
        return (my_b.c_string(Request.Form[id].ToString()) + "");
    }
    
    /// <summary>
    /// Round-trips through long so only an integer reaches SQL text, e.g. " 42" gives 42 and "-7"
    /// gives -7, while "4.2" throws FormatException and values beyond the long range throw
    /// OverflowException.
    /// </summary>
    private string number_value(string value) {
        return long.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // Runs only on the first request and not on postbacks; a missing type value throws on
        // ToString, and an unrecognised type matches no branch and does nothing.
        if (!this.Page.IsPostBack) {
            string do_type = Request.QueryString["type"].ToString();
            this.set_user_sql(do_type);
        }
    }
}
