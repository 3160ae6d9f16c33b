<%@ Page Language="C#" Inherits="EvmeTro.commfolder.sendinquiryok" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Inquiry Sent - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>Your inquiry has been sent.</h1>
<p><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/">Back to the home page</a></p>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
