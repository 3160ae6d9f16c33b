<%@ Page Language="C#" Inherits="EvmeTro.commfolder.findpassword" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Forgot your password - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<h1>Forgot your password?</h1>
<p>Your email: <input id="txtEmail" /> <input type="button" value="Send me a new password" onclick="send()" /></p>
<p id="answer"></p>
<script type="text/javascript">
function send() {
    var x = new XMLHttpRequest();
    x.open("POST", "/commfolder/findpassword.aspx/send", true);
    x.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    x.onload = function () { document.getElementById("answer").textContent = JSON.parse(x.responseText).d; };
    x.send(JSON.stringify({ str: document.getElementById("txtEmail").value }));
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
