<%@ WebHandler Language="C#" Class="MILELOR.Cloud.Services.DownLoadData" %>
