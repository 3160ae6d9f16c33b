<%@ Page Language="C#" Inherits="EvmeTro.indexfolder.selloffers.date_index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_nav_left.ascx" TagName="ct_nav_left" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Sell Offers <%= head %> - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<uc:ct_nav_left ID="ct_nav_left1" runat="server" />
<h1><%= head %></h1>
<ul><asp:Repeater ID="re_sell" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUid") %>p<%# Eval("iSiid") %>/<%# Forma(Eval("cName").ToString()) %>-<%# Forma(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a> | <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/selloffer_dir/<%# Eval("iDioid") %>/<%# Eval("cFormat") %>.html"><%# Eval("cFormat") %></a> | <%# Eval("cName") %> | <%# Level(Eval("iElevel").ToString()) %> | <%# Date(Eval("dSicreate").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<%= GetCurrentPage() %><%= OtherCurrentPage() %>
<div class="date"><%= _locatyear %><%= _prevyear %></div>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
