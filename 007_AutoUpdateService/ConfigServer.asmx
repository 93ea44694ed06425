<%@ WebService Language="C#" Class="AutoUpdateService.ConfigServer" %>
