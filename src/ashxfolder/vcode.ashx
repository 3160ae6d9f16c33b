<%@ WebHandler Language="C#" Class="EvmeTro.ashxfolder.vcode" %>
