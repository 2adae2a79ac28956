<%@ WebHandler Language="C#" Class="MILELOR.Food.Srv.PubPosSrv" %>
