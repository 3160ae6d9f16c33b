<%@ Page Language="C#" Inherits="EvmeTro.servicefolder.country.index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Country Trade Guides</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>Country Trade Guides</h1>
<ul class="countries">
<li><a href="default.aspx?country=CN">China</a></li>
<li><a href="default.aspx?country=US">United States</a></li>
<li><a href="default.aspx?country=IN">India</a></li>
<li><a href="default.aspx?country=DE">Germany</a></li>
<li><a href="default.aspx?country=GB">United Kingdom</a></li>
<li><a href="default.aspx?country=FR">France</a></li>
<li><a href="default.aspx?country=IT">Italy</a></li>
<li><a href="default.aspx?country=JP">Japan</a></li>
<li><a href="default.aspx?country=KR">Korea</a></li>
<li><a href="default.aspx?country=CA">Canada</a></li>
<li><a href="default.aspx?country=AU">Australia</a></li>
<li><a href="default.aspx?country=BR">Brazil</a></li>
<li><a href="default.aspx?country=RU">Russia</a></li>
<li><a href="default.aspx?country=ES">Spain</a></li>
<li><a href="default.aspx?country=MX">Mexico</a></li>
<li><a href="default.aspx?country=TR">Turkey</a></li>
<li><a href="default.aspx?country=VN">Vietnam</a></li>
<li><a href="default.aspx?country=TH">Thailand</a></li>
<li><a href="default.aspx?country=ID">Indonesia</a></li>
<li><a href="default.aspx?country=MY">Malaysia</a></li>
<li><a href="default.aspx?country=AE">United Arab Emirates</a></li>
<li><a href="default.aspx?country=ZA">South Africa</a></li>
</ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
