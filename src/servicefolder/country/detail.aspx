<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.country.detail" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/servicefolder/controlfolder/serviceleft.ascx" TagName="countryleft" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= countryname %> Trade Guide</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<uc:countryleft ID="countryleft1" runat="server" />
<%= content %></div>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
