<%@ Page Language="C#" Inherits="EvmeTro.buyoffersfolder.buys_detail" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_products.ascx" TagName="ct_head_products" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_products ID="ct_head_products1" runat="server" />
<h1><%= title %></h1>
<p>Buyer: <%= cname %> | Posted: <%= ptime %> | Valid until: <%= etime %></p>
<div class="detail"><%= content %></div>
<div class="imgs"><%= imgs %></div>
<div id="div_sign" runat="server" style="display:none"><a href="<%= EvmeTro.PublicClass.EvmeTroLogin %>">Sign in</a> to contact this buyer.</div>
<div id="div_rep" runat="server" style="display:none">
<p>Subject: <input id="subject" /></p>
<p>Message: <textarea id="msg" rows="6" cols="60"></textarea></p>
<p><input type="button" value="Send" onclick="send()" /> <span id="answer"></span></p>
</div>
<script type="text/javascript">
function send() {
    var x = new XMLHttpRequest();
    x.open("POST", "/buyoffersfolder/bbsdetail.aspx/btn_click", true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { document.getElementById("answer").textContent = JSON.parse(x.responseText).d; };
    x.send(JSON.stringify({ str1: document.getElementById("subject").value, str2: document.getElementById("msg").value, pid: <%= Request.QueryString["pid"] %> }));
}
</script>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
