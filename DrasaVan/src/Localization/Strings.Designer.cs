namespace DrasaVan.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Strings {
        public static string License_Status_GraceLeft {
            get {
                return (string)GetString(nameof(License_Status_GraceLeft));
            }
        }
        
        public static string License_Status_Licensed {
            get {
                return (string)GetString(nameof(License_Status_Licensed));
            }
        }
        
        public static string License_Status_None {
            get {
                return (string)GetString(nameof(License_Status_None));
            }
        }
        
        public static string License_Status_NoneDetail {
            get {
                return (string)GetString(nameof(License_Status_NoneDetail));
            }
        }
        
        public static string License_Status_NotFetching {
            get {
                return (string)GetString(nameof(License_Status_NotFetching));
            }
        }
        
        public static string License_Status_RenewsOn {
            get {
                return (string)GetString(nameof(License_Status_RenewsOn));
            }
        }
        
        public static string License_Status_Trial {
            get {
                return (string)GetString(nameof(License_Status_Trial));
            }
        }
        
        public static string MailList_Risk_AuthFail {
            get {
                return (string)GetString(nameof(MailList_Risk_AuthFail));
            }
        }
        
        public static string MailList_Risk_DangerousAttachment {
            get {
                return (string)GetString(nameof(MailList_Risk_DangerousAttachment));
            }
        }
        
        public static string MailList_Risk_DisplayNameMismatch {
            get {
                return (string)GetString(nameof(MailList_Risk_DisplayNameMismatch));
            }
        }
        
        public static string MailList_Risk_DoubleExtensionAttachment {
            get {
                return (string)GetString(nameof(MailList_Risk_DoubleExtensionAttachment));
            }
        }
        
        public static string MailList_Risk_Header {
            get {
                return (string)GetString(nameof(MailList_Risk_Header));
            }
        }
        
        public static string MailList_Risk_HomoglyphDomain {
            get {
                return (string)GetString(nameof(MailList_Risk_HomoglyphDomain));
            }
        }
        
        public static string MailList_Risk_LinkTextHrefMismatch {
            get {
                return (string)GetString(nameof(MailList_Risk_LinkTextHrefMismatch));
            }
        }
        
        public static string MailList_Risk_MacroOfficeAttachment {
            get {
                return (string)GetString(nameof(MailList_Risk_MacroOfficeAttachment));
            }
        }
        
        public static string MailList_Risk_PunycodeDomain {
            get {
                return (string)GetString(nameof(MailList_Risk_PunycodeDomain));
            }
        }
        
        public static string Main_Confirm_DeleteForever {
            get {
                return (string)GetString(nameof(Main_Confirm_DeleteForever));
            }
        }
        
        public static string Main_Confirm_DeleteNoTrash {
            get {
                return (string)GetString(nameof(Main_Confirm_DeleteNoTrash));
            }
        }
        
        public static string Main_Confirm_DeleteTitle {
            get {
                return (string)GetString(nameof(Main_Confirm_DeleteTitle));
            }
        }
        
        public static string Main_Error_Attachments {
            get {
                return (string)GetString(nameof(Main_Error_Attachments));
            }
        }
        
        public static string Main_Error_BulkMark {
            get {
                return (string)GetString(nameof(Main_Error_BulkMark));
            }
        }
        
        public static string Main_Error_BulkMarkPartial {
            get {
                return (string)GetString(nameof(Main_Error_BulkMarkPartial));
            }
        }
    }
}
