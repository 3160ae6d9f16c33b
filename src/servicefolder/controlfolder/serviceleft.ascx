<%@ Control Language="C#" Inherits="EvmeTro.servicefolder.controlfolder.countryleft" %>
<div class="left">
<select id="countryList" runat="server" onchange="location='default.aspx?country=' + this.value">
<option value="CN">China</option>
<option value="US">United States</option>
<option value="IN">India</option>
<option value="DE">Germany</option>
<option value="GB">United Kingdom</option>
<option value="FR">France</option>
<option value="IT">Italy</option>
<option value="JP">Japan</option>
<option value="KR">Korea</option>
<option value="CA">Canada</option>
<option value="AU">Australia</option>
<option value="BR">Brazil</option>
<option value="RU">Russia</option>
<option value="ES">Spain</option>
<option value="MX">Mexico</option>
<option value="TR">Turkey</option>
<option value="VN">Vietnam</option>
<option value="TH">Thailand</option>
<option value="ID">Indonesia</option>
<option value="MY">Malaysia</option>
<option value="AE">United Arab Emirates</option>
<option value="ZA">South Africa</option>
</select>
<ul class="menu">
<li<%= txtClass[0] %>><a href="default.aspx?country=<%= Country %>">Overview</a></li>
<li<%= txtClass[1] %>><a href="detail.aspx?country=<%= Country %>&amp;class=1">General Information</a></li>
<li<%= txtClass[2] %>><a href="detail.aspx?country=<%= Country %>&amp;class=2">Market Access</a></li>
<li<%= txtClass[3] %>><a href="detail.aspx?country=<%= Country %>&amp;class=3">Practical Information</a></li>
<li<%= txtClass[4] %>><a href="detail.aspx?country=<%= Country %>&amp;class=4">Economic Indicators</a></li>
<li<%= txtClass[5] %>><a href="detail.aspx?country=<%= Country %>&amp;class=5">Doing Business</a></li>
<li<%= txtClass[6] %>><a href="detail.aspx?country=<%= Country %>&amp;class=6">Agriculture</a></li>
<li<%= txtClass[7] %>><a href="detail.aspx?country=<%= Country %>&amp;class=7">Taxes Accounting</a></li>
<li<%= txtClass[8] %>><a href="detail.aspx?country=<%= Country %>&amp;class=8">Labour Market</a></li>
<li<%= txtClass[9] %>><a href="detail.aspx?country=<%= Country %>&amp;class=9">Media</a></li>
<li<%= txtClass[10] %>><a href="detail.aspx?country=<%= Country %>&amp;class=10">Useful Links</a></li>
<li<%= txtClass[11] %>><a href="detail.aspx?country=<%= Country %>&amp;class=11">Check List</a></li>
</ul>
<a href="/tradeshow/location/<%= Country %>/<%= FullName %>/page_no_1.html">Trade shows in this country</a>
</div>
