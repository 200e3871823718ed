namespace DrasaVan.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Strings {
        public static string License_Status_GraceLeft {
            get {
                object obj = GetString(nameof(License_Status_GraceLeft));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_Licensed {
            get {
                object obj = GetString(nameof(License_Status_Licensed));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_None {
            get {
                object obj = GetString(nameof(License_Status_None));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_NoneDetail {
            get {
                object obj = GetString(nameof(License_Status_NoneDetail));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_NotFetching {
            get {
                object obj = GetString(nameof(License_Status_NotFetching));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_RenewsOn {
            get {
                object obj = GetString(nameof(License_Status_RenewsOn));
                return ((string)(obj));
            }
        }
        
        public static string License_Status_Trial {
            get {
                object obj = GetString(nameof(License_Status_Trial));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_AuthFail {
            get {
                object obj = GetString(nameof(MailList_Risk_AuthFail));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_DangerousAttachment {
            get {
                object obj = GetString(nameof(MailList_Risk_DangerousAttachment));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_DisplayNameMismatch {
            get {
                object obj = GetString(nameof(MailList_Risk_DisplayNameMismatch));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_DoubleExtensionAttachment {
            get {
                object obj = GetString(nameof(MailList_Risk_DoubleExtensionAttachment));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_Header {
            get {
                object obj = GetString(nameof(MailList_Risk_Header));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_HomoglyphDomain {
            get {
                object obj = GetString(nameof(MailList_Risk_HomoglyphDomain));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_LinkTextHrefMismatch {
            get {
                object obj = GetString(nameof(MailList_Risk_LinkTextHrefMismatch));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_MacroOfficeAttachment {
            get {
                object obj = GetString(nameof(MailList_Risk_MacroOfficeAttachment));
                return ((string)(obj));
            }
        }
        
        public static string MailList_Risk_PunycodeDomain {
            get {
                object obj = GetString(nameof(MailList_Risk_PunycodeDomain));
                return ((string)(obj));
            }
        }
        
        public static string Main_Confirm_DeleteForever {
            get {
                object obj = GetString(nameof(Main_Confirm_DeleteForever));
                return ((string)(obj));
            }
        }
        
        public static string Main_Confirm_DeleteNoTrash {
            get {
                object obj = GetString(nameof(Main_Confirm_DeleteNoTrash));
                return ((string)(obj));
            }
        }
        
        public static string Main_Confirm_DeleteTitle {
            get {
                object obj = GetString(nameof(Main_Confirm_DeleteTitle));
                return ((string)(obj));
            }
        }
        
        public static string Main_Error_Attachments {
            get {
                object obj = GetString(nameof(Main_Error_Attachments));
                return ((string)(obj));
            }
        }
        
        public static string Main_Error_BulkMark {
            get {
                object obj = GetString(nameof(Main_Error_BulkMark));
                return ((string)(obj));
            }
        }
        
        public static string Main_Error_BulkMarkPartial {
            get {
                object obj = GetString(nameof(Main_Error_BulkMarkPartial));
                return ((string)(obj));
            }
        }
    }
}
