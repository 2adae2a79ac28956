namespace MILELOR.Cloud.POS.BLL.com.mobset.sms {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="com.mobset.sms.MobsetApiSoap")]
    public interface MobsetApiSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_Send", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Sms_Send(out string ErrMsg, out SmsIDGroup[] SmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, long LongSms, MobileListGroup[] MobileList, string Content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetRecv", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Sms_GetRecv(out string ErrMsg, out SmsRecvGroup[] SmsRecvList, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Sms_GetReport(out string ErrMsg, out SmsReportGroup[] SmsReportList, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetSentList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Sms_GetSentList(out string ErrMsg, out SmsSentListGroup[] SmsSentList, long CorpID, string LoginName, string Password, string TimeStamp, string Mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetSign", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Sms_GetSign(out string ErrMsg, out string Sign, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Sms_GetBalance(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_GetSentCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SentCount")]
        long Sms_GetSentCount(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Sms_Cancel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Result")]
        Sms_CancelResponse Sms_Cancel(Sms_CancelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Mms_UpFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="MmsFileID")]
        long Mms_UpFile(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, string Subject, long SmilType, MmsFileGroup[] MmsFileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Mms_GetFileStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        long Mms_GetFileStatus(out string ErrMsg, out string Title, out long Size, out string CreateTime, long CorpID, string LoginName, string Password, string TimeStamp, long MmsFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Mms_Send", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Mms_Send(out string ErrMsg, out MmsIDGroup[] MmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, MobileListGroup[] MobileList, long MmsFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Mms_GetReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Mms_GetReport(out string ErrMsg, out MmsReportGroup[] MmsReportList, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Mms_GetRecv", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Mms_GetRecv(out string ErrMsg, out string Mobile, out string RecvNum, out string AddNum, out string Subject, out string RecvTime, out MmsRecvFileGroup[] MmsRecvFileList, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_UpFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TaskFileID")]
        Task_UpFileResponse Task_UpFile(Task_UpFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_DelFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Task_DelFile(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskFileID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_SmsSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TaskSmsID")]
        long Task_SmsSend(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, string Content, long LongSms, long Priority, string AtTime, MobileFileGroup[] MobileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_GetSmsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        long Task_GetSmsStatus(out string ErrMsg, out long MobileCount, out long YFMobileCount, out string BeginTime, out string EndTime, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_SmsStop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Task_SmsStop(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_SmsStart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Task_SmsStart(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_MmsSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TaskMmsID")]
        long Task_MmsSend(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long MmsFileID, long Priority, string AtTime, MobileFileGroup[] MobileList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_GetMmsStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        long Task_GetMmsStatus(out string ErrMsg, out long MobileCount, out long YFMobileCount, out string BeginTime, out string EndTime, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_MmsStop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Task_MmsStop(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Task_MmsStart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Task_MmsStart(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_GetSmsBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Agent_GetSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_GetCorpSmsBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Agent_GetCorpSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_CorpSmsPay", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Agent_CorpSmsPay(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string PayMode, double PayMoney, double PayPrice, long PayPresent, string PayMemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_GetUserID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UserID")]
        long Agent_GetUserID(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_GetUserSmsBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Agent_GetUserSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_SetUserSmsBalance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="NewBalance")]
        long Agent_SetUserSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName, long Balance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_UserSmsPay", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Balance")]
        long Agent_UserSmsPay(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName, string PayMode, double PayMoney, double PayPrice, long PayPresent, string PayMemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_CorpAdd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="CorpID")]
        long Agent_CorpAdd(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, string CorpName, string CorpAbbr, string SignName, string CreditCode, long Industry, long Region, string Address, string Website, string Memo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_CorpAddUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="UserID")]
        long Agent_CorpAddUser(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserName, string UserLoginName, string UserPassword, string UserMemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_CorpSignNameApply", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SignNameID")]
        Agent_CorpSignNameApplyResponse Agent_CorpSignNameApply(Agent_CorpSignNameApplyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Agent_CorpSignNameStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        long Agent_CorpSignNameStatus(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, long SignNameID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_Add", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="TemplateID")]
        long Template_Add(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateType, string TemplateName, string TemplateContent, string Remark, long IsTemporary);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_Modify", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Template_Modify(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID, long TemplateType, string TemplateName, string TemplateContent, string Remark, long IsTemporary);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_Del", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ErrCode")]
        long Template_Del(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_Query", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Template_Query(out string ErrMsg, out TemplateGroup TemplateGroup, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_List", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Template_List(out string ErrMsg, out TemplateGroup[] TemplateList, long CorpID, string LoginName, string Password, string TimeStamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Template_SendSms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Count")]
        long Template_SendSms(out string ErrMsg, out SmsIDGroup[] SmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, MobileListGroup[] MobileList, long TemplateID, ParamListGroup[] ParamList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignName_Apply", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="SignNameID")]
        SignName_ApplyResponse SignName_Apply(SignName_ApplyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SignName_Status", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="Status")]
        long SignName_Status(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long SignNameID);
    }
}
