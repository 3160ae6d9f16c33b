<%@ WebHandler Language="C#" Class="EvmeTro.ashxfolder.members_checkuser" %>
