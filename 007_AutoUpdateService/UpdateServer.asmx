<%@ WebService Language="C#" Class="AutoUpdateService.UpdateServer" %>
