<%@ Page Language="C#" Inherits="EvmeTro.member_site" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta http-equiv="refresh" content="0;url=<%= HttpUtility.HtmlAttributeEncode(val) %>" /><title>Member Website</title></head>
<body><a href="<%= HttpUtility.HtmlAttributeEncode(val) %>"><%= HttpUtility.HtmlEncode(val) %></a></body>
</html>
