<%@ Page Language="C#" Inherits="EvmeTro.selloffersfolder.sells" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_selloffer.ascx" TagName="ct_head_selloffer" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_selloffer ID="ct_head_selloffer1" runat="server" />
<%= _logState %>
<div class="nav"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/selloffer_dir.html">Sell Offers</a><%= levelNav %></div>
<asp:Panel ID="Main_Box" runat="server" />
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
