<%@ Page Language="C#" Inherits="EvmeTro.tradeshowfolder.detail" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/tradeshowfolder/controlfolder/show_right.ascx" TagName="show_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1><%= title %></h1>
<dl class="show">
<dt>Organizer</dt><dd><%= org %></dd>
<dt>Event Date</dt><dd><%= eventdate %></dd>
<dt>Hours</dt><dd><%= hours %></dd>
<dt>Venue</dt><dd><%= field %></dd>
<dt>Address</dt><dd><%= address %></dd>
<dt>Industries</dt><dd><%= focus1 %></dd>
<dt>Products</dt><dd><%= focus2 %></dd>
<dt>Exhibitors</dt><dd><%= noe %></dd>
<dt>Visitors</dt><dd><%= noa %></dd>
<dt>Area</dt><dd><%= size %></dd>
<dt>Tel</dt><dd><%= tel %></dd>
<dt>Fax</dt><dd><%= fax %></dd>
</dl>
<h3>Summary</h3><div><%= summary %></div>
<h3>Show Details</h3><div><%= info %></div>
<h3>Booking Details</h3><div><%= ainfo %></div>
<h3>Exhibitor Details</h3><div><%= einfo %></div>
<uc:show_right ID="show_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
