namespace MILELOR.Cloud.POS.BLL.com.mobset.sms {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MobsetApiSoapClient : System.ServiceModel.ClientBase<MobsetApiSoap>, MobsetApiSoap {
        
        public MobsetApiSoapClient() {
        }
        
        public MobsetApiSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MobsetApiSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MobsetApiSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MobsetApiSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public long Sms_Send(out string ErrMsg, out SmsIDGroup[] SmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, long LongSms, MobileListGroup[] MobileList, string Content) {
            return base.Channel.Sms_Send(out ErrMsg, out SmsIDList, CorpID, LoginName, Password, TimeStamp, AddNum, Timer, LongSms, MobileList, Content);
        }
        
        public long Sms_GetRecv(out string ErrMsg, out SmsRecvGroup[] SmsRecvList, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Sms_GetRecv(out ErrMsg, out SmsRecvList, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Sms_GetReport(out string ErrMsg, out SmsReportGroup[] SmsReportList, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Sms_GetReport(out ErrMsg, out SmsReportList, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Sms_GetSentList(out string ErrMsg, out SmsSentListGroup[] SmsSentList, long CorpID, string LoginName, string Password, string TimeStamp, string Mobile) {
            return base.Channel.Sms_GetSentList(out ErrMsg, out SmsSentList, CorpID, LoginName, Password, TimeStamp, Mobile);
        }
        
        public long Sms_GetSign(out string ErrMsg, out string Sign, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Sms_GetSign(out ErrMsg, out Sign, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Sms_GetBalance(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Sms_GetBalance(out ErrMsg, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Sms_GetSentCount(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Sms_GetSentCount(out ErrMsg, CorpID, LoginName, Password, TimeStamp);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Sms_CancelResponse MobsetApiSoap.Sms_Cancel(Sms_CancelRequest request) {
            return base.Channel.Sms_Cancel(request);
        }
        
        public long Sms_Cancel(long CorpID, string LoginName, string Password, string TimeStamp, long[] SmsID, out string ErrMsg, out CancelIDGroup[] CancelIDList) {
            Sms_CancelRequest inValue = new Sms_CancelRequest();
            inValue.CorpID = CorpID;
            inValue.LoginName = LoginName;
            inValue.Password = Password;
            inValue.TimeStamp = TimeStamp;
            inValue.SmsID = SmsID;
            Sms_CancelResponse retVal = ((MobsetApiSoap)(this)).Sms_Cancel(inValue);
            ErrMsg = retVal.ErrMsg;
            CancelIDList = retVal.CancelIDList;
            return retVal.Result;
        }
        
        public long Mms_UpFile(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, string Subject, long SmilType, MmsFileGroup[] MmsFileList) {
            return base.Channel.Mms_UpFile(out ErrMsg, CorpID, LoginName, Password, TimeStamp, Subject, SmilType, MmsFileList);
        }
        
        public long Mms_GetFileStatus(out string ErrMsg, out string Title, out long Size, out string CreateTime, long CorpID, string LoginName, string Password, string TimeStamp, long MmsFileID) {
            return base.Channel.Mms_GetFileStatus(out ErrMsg, out Title, out Size, out CreateTime, CorpID, LoginName, Password, TimeStamp, MmsFileID);
        }
        
        public long Mms_Send(out string ErrMsg, out MmsIDGroup[] MmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, MobileListGroup[] MobileList, long MmsFileID) {
            return base.Channel.Mms_Send(out ErrMsg, out MmsIDList, CorpID, LoginName, Password, TimeStamp, AddNum, Timer, MobileList, MmsFileID);
        }
        
        public long Mms_GetReport(out string ErrMsg, out MmsReportGroup[] MmsReportList, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Mms_GetReport(out ErrMsg, out MmsReportList, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Mms_GetRecv(out string ErrMsg, out string Mobile, out string RecvNum, out string AddNum, out string Subject, out string RecvTime, out MmsRecvFileGroup[] MmsRecvFileList, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Mms_GetRecv(out ErrMsg, out Mobile, out RecvNum, out AddNum, out Subject, out RecvTime, out MmsRecvFileList, CorpID, LoginName, Password, TimeStamp);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task_UpFileResponse MobsetApiSoap.Task_UpFile(Task_UpFileRequest request) {
            return base.Channel.Task_UpFile(request);
        }
        
        public long Task_UpFile(long CorpID, string LoginName, string Password, string TimeStamp, string Subject, long AutoDelete, byte[] FileData, out string ErrMsg) {
            Task_UpFileRequest inValue = new Task_UpFileRequest();
            inValue.CorpID = CorpID;
            inValue.LoginName = LoginName;
            inValue.Password = Password;
            inValue.TimeStamp = TimeStamp;
            inValue.Subject = Subject;
            inValue.AutoDelete = AutoDelete;
            inValue.FileData = FileData;
            Task_UpFileResponse retVal = ((MobsetApiSoap)(this)).Task_UpFile(inValue);
            ErrMsg = retVal.ErrMsg;
            return retVal.TaskFileID;
        }
        
        public long Task_DelFile(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskFileID) {
            return base.Channel.Task_DelFile(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TaskFileID);
        }
        
        public long Task_SmsSend(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, string Content, long LongSms, long Priority, string AtTime, MobileFileGroup[] MobileList) {
            return base.Channel.Task_SmsSend(out ErrMsg, CorpID, LoginName, Password, TimeStamp, Content, LongSms, Priority, AtTime, MobileList);
        }
        
        public long Task_GetSmsStatus(out string ErrMsg, out long MobileCount, out long YFMobileCount, out string BeginTime, out string EndTime, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID) {
            return base.Channel.Task_GetSmsStatus(out ErrMsg, out MobileCount, out YFMobileCount, out BeginTime, out EndTime, CorpID, LoginName, Password, TimeStamp, TaskSmsID);
        }
        
        public long Task_SmsStop(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID) {
            return base.Channel.Task_SmsStop(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TaskSmsID);
        }
        
        public long Task_SmsStart(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskSmsID) {
            return base.Channel.Task_SmsStart(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TaskSmsID);
        }
        
        public long Task_MmsSend(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long MmsFileID, long Priority, string AtTime, MobileFileGroup[] MobileList) {
            return base.Channel.Task_MmsSend(out ErrMsg, CorpID, LoginName, Password, TimeStamp, MmsFileID, Priority, AtTime, MobileList);
        }
        
        public long Task_GetMmsStatus(out string ErrMsg, out long MobileCount, out long YFMobileCount, out string BeginTime, out string EndTime, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID) {
            return base.Channel.Task_GetMmsStatus(out ErrMsg, out MobileCount, out YFMobileCount, out BeginTime, out EndTime, CorpID, LoginName, Password, TimeStamp, TaskMmsID);
        }
        
        public long Task_MmsStop(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID) {
            return base.Channel.Task_MmsStop(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TaskMmsID);
        }
        
        public long Task_MmsStart(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TaskMmsID) {
            return base.Channel.Task_MmsStart(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TaskMmsID);
        }
        
        public long Agent_GetSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Agent_GetSmsBalance(out ErrMsg, AgentID, LoginName, Password, TimeStamp);
        }
        
        public long Agent_GetCorpSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID) {
            return base.Channel.Agent_GetCorpSmsBalance(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID);
        }
        
        public long Agent_CorpSmsPay(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string PayMode, double PayMoney, double PayPrice, long PayPresent, string PayMemo) {
            return base.Channel.Agent_CorpSmsPay(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, PayMode, PayMoney, PayPrice, PayPresent, PayMemo);
        }
        
        public long Agent_GetUserID(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName) {
            return base.Channel.Agent_GetUserID(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, UserLoginName);
        }
        
        public long Agent_GetUserSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName) {
            return base.Channel.Agent_GetUserSmsBalance(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, UserLoginName);
        }
        
        public long Agent_SetUserSmsBalance(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName, long Balance) {
            return base.Channel.Agent_SetUserSmsBalance(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, UserLoginName, Balance);
        }
        
        public long Agent_UserSmsPay(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserLoginName, string PayMode, double PayMoney, double PayPrice, long PayPresent, string PayMemo) {
            return base.Channel.Agent_UserSmsPay(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, UserLoginName, PayMode, PayMoney, PayPrice, PayPresent, PayMemo);
        }
        
        public long Agent_CorpAdd(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, string CorpName, string CorpAbbr, string SignName, string CreditCode, long Industry, long Region, string Address, string Website, string Memo) {
            return base.Channel.Agent_CorpAdd(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpName, CorpAbbr, SignName, CreditCode, Industry, Region, Address, Website, Memo);
        }
        
        public long Agent_CorpAddUser(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, string UserName, string UserLoginName, string UserPassword, string UserMemo) {
            return base.Channel.Agent_CorpAddUser(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, UserName, UserLoginName, UserPassword, UserMemo);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Agent_CorpSignNameApplyResponse MobsetApiSoap.Agent_CorpSignNameApply(Agent_CorpSignNameApplyRequest request) {
            return base.Channel.Agent_CorpSignNameApply(request);
        }
        
        public long Agent_CorpSignNameApply(long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, long DefaultSignName, long SignNameType, long SignNameBelongTo, string SignName, long Document1Type, string Document1FileName, byte[] Document1FileData, long Document2Type, string Document2FileName, byte[] Document2FileData, long Document3Type, string Document3FileName, byte[] Document3FileData, string Remark, out string ErrMsg) {
            Agent_CorpSignNameApplyRequest inValue = new Agent_CorpSignNameApplyRequest();
            inValue.AgentID = AgentID;
            inValue.LoginName = LoginName;
            inValue.Password = Password;
            inValue.TimeStamp = TimeStamp;
            inValue.CorpID = CorpID;
            inValue.DefaultSignName = DefaultSignName;
            inValue.SignNameType = SignNameType;
            inValue.SignNameBelongTo = SignNameBelongTo;
            inValue.SignName = SignName;
            inValue.Document1Type = Document1Type;
            inValue.Document1FileName = Document1FileName;
            inValue.Document1FileData = Document1FileData;
            inValue.Document2Type = Document2Type;
            inValue.Document2FileName = Document2FileName;
            inValue.Document2FileData = Document2FileData;
            inValue.Document3Type = Document3Type;
            inValue.Document3FileName = Document3FileName;
            inValue.Document3FileData = Document3FileData;
            inValue.Remark = Remark;
            Agent_CorpSignNameApplyResponse retVal = ((MobsetApiSoap)(this)).Agent_CorpSignNameApply(inValue);
            ErrMsg = retVal.ErrMsg;
            return retVal.SignNameID;
        }
        
        public long Agent_CorpSignNameStatus(out string ErrMsg, long AgentID, string LoginName, string Password, string TimeStamp, long CorpID, long SignNameID) {
            return base.Channel.Agent_CorpSignNameStatus(out ErrMsg, AgentID, LoginName, Password, TimeStamp, CorpID, SignNameID);
        }

        public long Template_Add(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateType, string TemplateName, string TemplateContent, string Remark, long IsTemporary) {
            return base.Channel.Template_Add(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TemplateType, TemplateName, TemplateContent, Remark, IsTemporary);
        }
        
        public long Template_Modify(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID, long TemplateType, string TemplateName, string TemplateContent, string Remark, long IsTemporary) {
            return base.Channel.Template_Modify(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TemplateID, TemplateType, TemplateName, TemplateContent, Remark, IsTemporary);
        }
        
        public long Template_Del(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID) {
            return base.Channel.Template_Del(out ErrMsg, CorpID, LoginName, Password, TimeStamp, TemplateID);
        }
        
        public long Template_Query(out string ErrMsg, out TemplateGroup TemplateGroup, long CorpID, string LoginName, string Password, string TimeStamp, long TemplateID) {
            return base.Channel.Template_Query(out ErrMsg, out TemplateGroup, CorpID, LoginName, Password, TimeStamp, TemplateID);
        }
        
        public long Template_List(out string ErrMsg, out TemplateGroup[] TemplateList, long CorpID, string LoginName, string Password, string TimeStamp) {
            return base.Channel.Template_List(out ErrMsg, out TemplateList, CorpID, LoginName, Password, TimeStamp);
        }
        
        public long Template_SendSms(out string ErrMsg, out SmsIDGroup[] SmsIDList, long CorpID, string LoginName, string Password, string TimeStamp, string AddNum, string Timer, MobileListGroup[] MobileList, long TemplateID, ParamListGroup[] ParamList) {
            return base.Channel.Template_SendSms(out ErrMsg, out SmsIDList, CorpID, LoginName, Password, TimeStamp, AddNum, Timer, MobileList, TemplateID, ParamList);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SignName_ApplyResponse MobsetApiSoap.SignName_Apply(SignName_ApplyRequest request) {
            return base.Channel.SignName_Apply(request);
        }
        
        public long SignName_Apply(long CorpID, string LoginName, string Password, string TimeStamp, long DefaultSignName, long SignNameType, long SignNameBelongTo, string SignName, long Document1Type, string Document1FileName, byte[] Document1FileData, long Document2Type, string Document2FileName, byte[] Document2FileData, long Document3Type, string Document3FileName, byte[] Document3FileData, string Remark, out string ErrMsg) {
            SignName_ApplyRequest inValue = new SignName_ApplyRequest();
            inValue.CorpID = CorpID;
            inValue.LoginName = LoginName;
            inValue.Password = Password;
            inValue.TimeStamp = TimeStamp;
            inValue.DefaultSignName = DefaultSignName;
            inValue.SignNameType = SignNameType;
            inValue.SignNameBelongTo = SignNameBelongTo;
            inValue.SignName = SignName;
            inValue.Document1Type = Document1Type;
            inValue.Document1FileName = Document1FileName;
            inValue.Document1FileData = Document1FileData;
            inValue.Document2Type = Document2Type;
            inValue.Document2FileName = Document2FileName;
            inValue.Document2FileData = Document2FileData;
            inValue.Document3Type = Document3Type;
            inValue.Document3FileName = Document3FileName;
            inValue.Document3FileData = Document3FileData;
            inValue.Remark = Remark;
            SignName_ApplyResponse retVal = ((MobsetApiSoap)(this)).SignName_Apply(inValue);
            ErrMsg = retVal.ErrMsg;
            return retVal.SignNameID;
        }
        
        public long SignName_Status(out string ErrMsg, long CorpID, string LoginName, string Password, string TimeStamp, long SignNameID) {
            return base.Channel.SignName_Status(out ErrMsg, CorpID, LoginName, Password, TimeStamp, SignNameID);
        }
    }
}
