<%@ Page Language="C#" Inherits="EvmeTro.register" %>
<%@ Import Namespace="System.Data" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<h1>Join Free</h1>
<form id="form1" runat="server" onsubmit="fill(this)">
<p>Location: <select name="countrySelect"><option value="">-- select --</option>
<% foreach (DataRow r in TT2011.WebBaseLib.DbHelperServer.QueryTable("select cName,cReferred,cPhoneCode from Nationals order by cName").Rows) { %>
<option value="<%= r["cPhoneCode"] %>" data-info="<%: r["cName"] %>|<%= r["cReferred"] %>|<%= r["cPhoneCode"] %>"><%: r["cName"] %></option><% } %>
</select> Province: <input name="txtProvince" /></p>
<p>Industry: <select name="txtCatalogoList"><option value="">-- select --</option>
<% foreach (DataRow r in new TT2011.BLL.B_DirectoryIndustry().GetDsListCache(0, "len(cSuperior)=4", "cName").Rows) { %>
<option value="<%= r["iDioid"] %>"><%: r["cName"] %></option><% } %>
</select></p>
<p>Account type: <label><input type="radio" name="txtType" value="1" />Seller</label> <label><input type="radio" name="txtType" value="2" />Buyer</label> <label><input type="radio" name="txtType" value="3" />Both</label></p>
<p>Your name: <input name="txtName" /></p>
<p>Company name: <input name="txtCompany" onchange="check(this, 'companyname')" /><span></span></p>
<p>Phone: <input name="txtPhonCountry" size="4" />-<input name="txtPhonCode" size="5" />-<input name="txtPhonNumber" /></p>
<p>Member ID: <input name="txtUserID" onchange="check(this, 'userno')" /><span></span></p>
<p>Email: <input name="txtEmail" onchange="check(this, 'email')" /><span></span></p>
<p>Password: <input type="password" name="txtPassword" /> Again: <input type="password" name="txtConfirmPassword" /></p>
<p>Code: <input name="txtReCode" size="4" /> <img src="/Cercode.aspx?action=register" alt="code" onclick="this.src='/Cercode.aspx?action=register&amp;r='+Math.random()" /></p>
<input type="hidden" name="CountryInfo" /><input type="hidden" name="ProvinceInfo" />
<input type="submit" value="Join Free" />
</form>
<script type="text/javascript">
function fill(f) {
    var o = f.countrySelect.options[f.countrySelect.selectedIndex];
    f.CountryInfo.value = o.getAttribute("data-info") || "";
    f.ProvinceInfo.value = f.txtProvince.value + "|0";
}
function check(input, q) {
    var x = new XMLHttpRequest();
    x.open("GET", "/ashxfolder/members_checkuser.ashx?" + q + "=" + encodeURIComponent(input.value), true);
    x.onload = function () { input.nextSibling.innerHTML = x.responseText == "yes" ? " is taken" : ""; };
    x.send();
}
</script>
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
