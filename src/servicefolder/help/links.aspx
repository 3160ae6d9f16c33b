<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.help.links" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/ct_head.ascx" TagName="head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_help_menu.ascx" TagName="ct_help_menu" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Link Exchange</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:head ID="head1" runat="server" />
<uc:ct_help_menu ID="ct_help_menu1" runat="server" />
<h1>Link Exchange</h1>
<h2>Partner Links</h2>
<ul class="pic"><asp:Repeater ID="FriendshipByPic" runat="server"><ItemTemplate>
<li><a href="<%# Eval("cURL") %>"><img src="<%# Eval("cPictures") %>" alt="<%# Eval("cTitle") %>" /></a></li>
</ItemTemplate></asp:Repeater></ul>
<ul class="txt"><asp:Repeater ID="FriendshipByTxt" runat="server"><ItemTemplate>
<li><a href="<%# Eval("cURL") %>"><%# Eval("cTitle") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>Exchange Links</h2>
Site title <input type="text" id="title" /><br />
E-mail <input type="text" id="email" /><br />
Banner URL <input type="text" id="banner" /><br />
Site URL <input type="text" id="link" /><br />
URL of our link on your site <input type="text" id="backlink" /><br />
<input type="button" value="Submit" onclick="send()" />
<script type="text/javascript">
function call(method, args, done) {
    var x = new XMLHttpRequest();
    x.open("POST", "links.aspx/" + method, true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { done(JSON.parse(x.responseText).d); };
    x.send(JSON.stringify(args));
}
function send() {
    var v = function (id) { return document.getElementById(id).value; };
    call("checktitle", { title: v("title") }, function (free) {
        if (!free) { alert("This title is already listed."); return; }
        call("InsertData", { title: v("title"), email: v("email"), bannerurl: v("banner"), linkurl: v("link"), backlinkurl: v("backlink") }, function (d) { alert(d); location.reload(); });
    });
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
