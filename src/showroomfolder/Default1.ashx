<%@ WebHandler Language="C#" Class="EvmeTro.showroomfolder.Default1" %>
