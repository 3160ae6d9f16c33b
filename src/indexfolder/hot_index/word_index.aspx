<%@ Page Language="C#" Inherits="EvmeTro.indexfolder.hot_index.word_index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>A-Z Index - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>A-Z Index</h1>
<% foreach (string f in "Products:products-index:1010,Companies:companies-index:1010,Sell Offers:offers-index:1040".Split(',')) { string[] p = f.Split(':'); %>
<div class="word"><%= p[0] %>: <% foreach (char c in "0ABCDEFGHIJKLMNOPQRSTUVWXYZ") { %><a href="/<%= p[1] %>/<%= c %>-<%= p[2] %>-1.html"><%= c == '0' ? "0-9" : c.ToString() %></a> <% } %></div>
<% } %>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
