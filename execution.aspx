<%@ Page Language="C#" Inherits="Execution" %>
