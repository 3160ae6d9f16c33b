<%@ WebHandler Language="C#" Class="EvmeTro.ashxfolder.sendnew" %>
