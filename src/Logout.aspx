<%@ Page Language="C#" Inherits="EvmeTro.logout" %>
<!DOCTYPE html>
<html><head><title>Signed out - EvmeTro</title></head>
<body><p>You have signed out. <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/">Home</a></p></body></html>
