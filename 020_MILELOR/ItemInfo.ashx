<%@ WebHandler Language="C#" Class="MILELOR.Cloud.Services.ItemInfo" %>
