<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.about._default" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/ct_head.ascx" TagName="head" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/about_menu.ascx" TagName="about_menu" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>About Us</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:head ID="head1" runat="server" />
<uc:about_menu ID="about_menu1" runat="server" />
<h1>About Us</h1>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
