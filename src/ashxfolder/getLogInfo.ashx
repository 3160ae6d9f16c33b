<%@ WebHandler Language="C#" Class="EvmeTro.ashxfolder.getLogInfo" %>
