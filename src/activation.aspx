<%@ Page Language="C#" Inherits="EvmeTro.activation" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Registration - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<%= html %>
<script type="text/javascript">
function setregisters(url, login) {
    var x = new XMLHttpRequest();
    x.open("GET", url, true);
    x.onload = function () { location.href = login; };
    x.send();
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
