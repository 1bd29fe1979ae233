<%@ Page Language="C#" %>
<% string errurl = new my_basic().tihuan(Request.QueryString["errurl"] + "", "fzw123", "&"); %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<meta http-equiv="refresh" content="3;url=<%= HttpUtility.HtmlAttributeEncode(errurl) %>" />
<title>提示信息</title>
</head>
<body>
<p><%= HttpUtility.HtmlEncode(Request.QueryString["err"]) %></p>
<p><a href="<%= HttpUtility.HtmlAttributeEncode(errurl) %>">如果没有自动跳转，请点这里</a></p>
</body>
</html>
