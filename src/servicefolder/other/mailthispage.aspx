<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.other.mailthispage" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/ct_head.ascx" TagName="head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Tell a Friend</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:head ID="head1" runat="server" />
<h1>Tell a Friend</h1>
Friend's e-mail <input type="text" id="friend" /><br />
Other friends' e-mails (up to two, comma-separated) <input type="text" id="others" /><br />
Your name <input type="text" id="name" /><br />
Your e-mail <input type="text" id="email" /><br />
Subject <input type="text" id="subject" /><br />
Message <textarea id="msg"></textarea><br />
<input type="button" value="Send" onclick="send()" />
<script type="text/javascript">
function send() {
    var v = function (id) { return document.getElementById(id).value; };
    var x = new XMLHttpRequest();
    x.open("POST", "mailthispage.aspx/CheckSubmit", true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { alert(JSON.parse(x.responseText).d); };
    x.send(JSON.stringify({ str1: v("friend"), str2: v("others"), str3: v("name"), str4: v("email"), str5: v("subject"), str6: v("msg") }));
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
