<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.about.feedback" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/ct_head.ascx" TagName="head" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/about_menu.ascx" TagName="about_menu" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Feedback</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:head ID="head1" runat="server" />
<uc:about_menu ID="about_menu1" runat="server" />
<h1>Feedback</h1>
<form id="form1" runat="server">
Your name <input type="text" id="txtName" runat="server" /><br />
Member ID <input type="text" id="txtMemberID" runat="server" /><br />
Company <input type="text" id="txtCompanyName" runat="server" /><br />
E-mail <input type="text" id="txtEmail" runat="server" /><br />
Subject <input type="text" id="txtSubject" runat="server" /><br />
Message <textarea id="txtContent" runat="server"></textarea><br />
<input type="button" value="Submit" onclick="send()" />
</form>
<script type="text/javascript">
function send() {
    var v = function (id) { return document.getElementById(id).value; };
    var x = new XMLHttpRequest();
    x.open("POST", "feedback.aspx/CheckSubmit", true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { alert(JSON.parse(x.responseText).d); };
    x.send(JSON.stringify({ str1: v("txtName"), str2: v("txtMemberID"), str3: v("txtCompanyName"), str4: v("txtEmail"), str5: v("txtSubject"), str6: v("txtContent") }));
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
