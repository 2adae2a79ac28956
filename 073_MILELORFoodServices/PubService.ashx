<%@ WebHandler Language="C#" Class="MILELOR.Food.Services.PubService" %>
