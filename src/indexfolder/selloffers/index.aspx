<%@ Page Language="C#" Inherits="EvmeTro.indexfolder.selloffers.index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_nav_left.ascx" TagName="ct_nav_left" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Sell Offers Index - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<uc:ct_nav_left ID="ct_nav_left1" runat="server" />
<h1>Sell Offers Index</h1>
<div class="word"><% foreach (char c in "0ABCDEFGHIJKLMNOPQRSTUVWXYZ") { %><a href="/offers-index/<%= c %>-1040-1.html"><%= c == '0' ? "0-9" : c.ToString() %></a> <% } %></div>
<div class="province"><% foreach (string p in "Guangdong,Zhejiang,Jiangsu,Shandong,Fujian".Split(',')) { %><a href="/offers-index/<%= p %>-3040-1.html"><%= p %></a> <% } %></div>
<div class="city"><% foreach (string c in "Shenzhen-Guangdong,Guangzhou-Guangdong,Ningbo-Zhejiang,Yiwu-Zhejiang,Suzhou-Jiangsu".Split(',')) { %><a href="/offers-index/<%= c %>-China-2040-1.html"><%= c.Split('-')[0] %></a> <% } %></div>
<ul class="industry"><asp:Repeater ID="re_industry" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/<%# Forma(Eval("cName").ToString()) %>-sell/"><%# Eval("cName") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<div class="date"><%= _locatyear %><%= _prevyear %></div>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
