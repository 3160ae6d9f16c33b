<%@ Page Language="C#" Inherits="EvmeTro.companyfolder.companies" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_companies.ascx" TagName="ct_head_companies" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_companies ID="ct_head_companies1" runat="server" />
<h2>Industries</h2>
<ul class="dir"><asp:Repeater ID="rp_Dir" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/profile_dir/<%# Eval("iDioid") %>/<%# Eval("cFormat") %>.html"><%# Eval("cName") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>Trade News</h2>
<ul class="news"><asp:Repeater ID="SystemNewsList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/newsfolder/detail.aspx?id=<%# Eval("iSnid") %>"><%# Eval("cStitle") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
