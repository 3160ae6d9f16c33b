<%@ Page Language="C#" Inherits="EvmeTro.selloffersfolder.selloffer" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_selloffer.ascx" TagName="ct_head_selloffer" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_selloffer ID="ct_head_selloffer1" runat="server" />
<h1>New Sell Offers</h1>
<asp:Repeater ID="newoffer" runat="server"><ItemTemplate>
<div class="offer"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUid") %>p<%# Eval("iSiid") %>/<%# GetFormatURL(Eval("cName").ToString()) %>-<%# GetFormatURL(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a>
<p><%# Eval("cSiintro") %></p>
<p><%# getFormatTags(Eval("cSilabel").ToString()) %></p>
<a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companies/u<%# Eval("iUid") %>"><%# Eval("cName") %></a> <%# Eval("dSiUpdate", "{0:yyyy-MM-dd}") %></div>
</ItemTemplate></asp:Repeater>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
