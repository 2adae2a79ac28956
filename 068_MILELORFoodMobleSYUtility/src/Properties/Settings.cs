namespace MILELOR.Food.MobleSYUtility.Properties {
    
    
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/soap/IAppSoap")]
        public string BW_Food_MobleSYUtility_SmsMsg_IAppSoapservice {
            get {
                return ((string)(this["BW_Food_MobleSYUtility_SmsMsg_IAppSoapservice"]));
            }
        }
    }
}
