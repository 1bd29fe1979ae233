<%@ Page Language="C#" Inherits="search" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>搜索结果</title>
</head>
<body>
<%= my_h.liebiao() %>
</body>
</html>
