<%@ Page Language="C#" Inherits="EvmeTro.commfolder.basket" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Inquiry Basket - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>Inquiry Basket</h1>
<form action="sendinquiry.aspx" method="get">
<ul><asp:Repeater ID="re_basket" runat="server"><ItemTemplate>
<li><input type="checkbox" name="ids" value="<%# (Eval("itemtype").ToString() == "1" ? "p" : "s") + Eval("id") %>" checked="checked" />
<a href="<%# Forma(Eval("itemtype").ToString(), Eval("iUid").ToString(), Eval("id").ToString(), Eval("title").ToString(), Eval("cFullName").ToString()) %>"><%# Eval("title") %></a> - <%# Eval("cName") %></li>
</ItemTemplate></asp:Repeater></ul>
<input type="submit" value="Send Inquiry" />
</form>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
