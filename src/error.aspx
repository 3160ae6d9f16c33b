<%@ Page Language="C#" Inherits="EvmeTro.error" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head runat="server"><title>Page not found - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<h1>Sorry, the page you requested can't be found.</h1>
<p><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/">Back to the home page</a></p>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
