<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.products.catalog" %>
<div class="catalog">
<h1><%= _cataname == "" ? "Products Catalogue" : _cataname %></h1>
<ul><asp:Repeater ID="CatalogList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/product_dir/<%# Eval("iDioid") %>/<%# Eval("cFormat") %>.html"><%# Eval("cName") %></a> <%# GetCata(Eval("cNext").ToString(), Eval("iDioid").ToString(), Eval("cName").ToString(), Eval("cFormat").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<h3>Industry News</h3>
<ul><asp:Repeater ID="NewsList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/newsfolder/detail.aspx?id=<%# Eval("iSnid") %>"><%# Eval("cStitle") %></a></li>
</ItemTemplate></asp:Repeater></ul>
</div>
