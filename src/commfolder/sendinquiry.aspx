<%@ Page Language="C#" Inherits="EvmeTro.commfolder.sendinquiry" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Send Inquiry - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>Send Inquiry</h1>
<h2 id="div_title1" runat="server" style="display:none">Products</h2>
<ul id="div_pro" runat="server" style="display:none"><asp:Repeater ID="re_pro" runat="server"><ItemTemplate>
<li><a href="<%# Forma("1", Eval("iUid").ToString(), Eval("id").ToString(), Eval("title").ToString(), Eval("cFullName").ToString(), Eval("cFormatedUrl").ToString()) %>"><%# Eval("title") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2 id="div_title2" runat="server" style="display:none">Sell Offers</h2>
<ul id="div_sell" runat="server" style="display:none"><asp:Repeater ID="re_sell" runat="server"><ItemTemplate>
<li><a href="<%# Formasell("2", Eval("iUid").ToString(), Eval("id").ToString(), Eval("title").ToString(), Eval("cFullName").ToString()) %>"><%# Eval("title") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2 id="div_title3" runat="server" style="display:none">Suppliers</h2>
<div id="div_com" runat="server" style="display:none"></div>
<p><%= company %></p>
<p>Subject <input id="subject" /></p>
<p>Message <textarea id="msg"></textarea></p>
<p>Email <input id="email" /></p>
<p>Name <input id="name" /></p>
<p>Company <input id="company" /></p>
<p>Country <input id="country" /></p>
<p>Tel <input id="tel" /></p>
<p>Website <input id="url" /></p>
<input type="hidden" id="ids" value="<%= string.Join(",", ids) %>" />
<input type="button" value="Send" onclick="send()" /> <span id="answer"></span>
<script>
function send() {
    var f = ['subject', 'msg', 'email', 'name', 'company', 'country', 'tel', 'url', 'ids'], v = [];
    for (var i = 0; i < f.length; i++) v.push(document.getElementById(f[i]).value);
    var x = new XMLHttpRequest();
    x.open('POST', 'sendinquiry.aspx/send');
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () {
        var d = JSON.parse(x.responseText).d;
        if (d == 'Send Success!') location.href = 'sendinquiryok.aspx';
        else document.getElementById('answer').textContent = d;
    };
    x.send(JSON.stringify({ str: v.join('|') }));
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
