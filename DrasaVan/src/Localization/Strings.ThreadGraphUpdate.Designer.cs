namespace DrasaVan.Localization {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public static partial class Strings {
        
        public static string ThreadGraph_Title {
            get {
                string name = StringDecoder.Decode(new byte[] {198, 71, 59, 207, 7, 41, 29, 185, 12, 4, 178, 71, 179, 16, 32, 223, 247}, new byte[] {146, 47, 73, 170, 102, 77, 90, 203, 109, 116, 218, 24, 231, 121, 84, 179});
                string typeName = StringDecoder.Decode(new byte[] {162, 169, 195, 10, 85, 148, 81, 144, 59, 136, 64, 34, 184, 211, 158, 37, 155, 178, 210, 27, 78, 171, 83, 223, 6, 153, 28, 7, 185, 215, 140}, new byte[] {242, 200, 179, 111, 39, 196, 61, 241, 85, 237, 110, 110, 215, 176, 255, 73});
                string methodName = StringDecoder.Decode(new byte[] {222, 118, 29, 159, 170, 54, 82, 187, 106, 42, 10, 41, 224, 29, 60, 153, 222, 86, 29, 159, 153, 54, 82, 173}, new byte[] {129, 57, 66, 192, 198, 105, 13, 228, 53, 117, 85, 69, 191, 66, 99, 198});
                return (string)GetString(name);
            }
        }
        
        public static string ThreadGraph_TitleWithSubject {
            get {
                string name = StringDecoder.Decode(new byte[] {131, 211, 96, 97, 111, 4, 175, 205, 208, 203, 190, 137, 118, 41, 203, 77, 178, 236, 123, 112, 102, 51, 157, 221, 219, 222, 181, 162}, new byte[] {215, 187, 18, 4, 14, 96, 232, 191, 177, 187, 214, 214, 34, 64, 191, 33});
                string typeName = StringDecoder.Decode(new byte[] {26, 55, 8, 33, 109, 230, 137, 219, 121, 56, 175, 65, 244, 139, 55, 204, 35, 44, 25, 48, 118, 217, 139, 148, 68, 41, 243, 100, 245, 143, 37}, new byte[] {74, 86, 120, 68, 31, 182, 229, 186, 23, 93, 129, 13, 155, 232, 86, 160});
                string methodName = StringDecoder.Decode(new byte[] {111, 147, 170, 17, 65, 152, 152, 224, 16, 205, 219, 57, 237, 80, 64, 202, 111, 179, 170, 17, 114, 152, 152, 246}, new byte[] {48, 220, 245, 78, 45, 199, 199, 191, 79, 146, 132, 85, 178, 15, 31, 149});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Applied {
            get {
                string name = StringDecoder.Decode(new byte[] {108, 66, 172, 100, 204, 120, 131, 3, 173, 188, 67, 62, 103, 255}, new byte[] {57, 50, 200, 5, 184, 29, 220, 66, 221, 204, 47, 87, 2, 155, 83, 180});
                string typeName = StringDecoder.Decode(new byte[] {211, 92, 65, 19, 251, 58, 112, 151, 30, 251, 139, 94, 231, 245, 173, 119, 234, 71, 80, 2, 224, 5, 114, 216, 35, 234, 215, 123, 230, 241, 191}, new byte[] {131, 61, 49, 118, 137, 106, 28, 246, 112, 158, 165, 18, 136, 150, 204, 27});
                string methodName = StringDecoder.Decode(new byte[] {52, 253, 111, 166, 176, 214, 2, 198, 161, 162, 11, 110, 22, 243, 100, 17, 52, 221, 111, 166, 131, 214, 2, 208}, new byte[] {107, 178, 48, 249, 220, 137, 93, 153, 254, 253, 84, 2, 73, 172, 59, 78});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Apply {
            get {
                string name = StringDecoder.Decode(new byte[] {214, 88, 85, 143, 231, 107, 30, 23, 9, 241, 100, 236}, new byte[] {131, 40, 49, 238, 147, 14, 65, 86, 121, 129, 8, 149, 137, 180, 14, 195});
                string typeName = StringDecoder.Decode(new byte[] {139, 73, 62, 128, 150, 2, 27, 219, 76, 50, 151, 82, 143, 58, 132, 46, 178, 82, 47, 145, 141, 61, 25, 148, 113, 35, 203, 119, 142, 62, 150}, new byte[] {219, 40, 78, 229, 228, 82, 119, 186, 34, 87, 185, 30, 224, 89, 229, 66});
                string methodName = StringDecoder.Decode(new byte[] {217, 141, 105, 138, 1, 121, 167, 163, 106, 89, 163, 25, 143, 45, 131, 209, 217, 173, 105, 138, 50, 121, 167, 181}, new byte[] {134, 194, 54, 213, 109, 38, 248, 252, 53, 6, 252, 117, 208, 114, 220, 142});
                return (string)GetString(name);
            }
        }
        
        public static string Update_CouldNotStart {
            get {
                string name = StringDecoder.Decode(new byte[] {175, 215, 2, 70, 62, 152, 147, 210, 96, 93, 136, 217, 161, 222, 128, 144, 142, 198, 20, 83}, new byte[] {250, 167, 102, 39, 74, 253, 204, 145, 15, 40, 228, 189, 239, 177, 244, 195});
                string typeName = StringDecoder.Decode(new byte[] {109, 104, 30, 41, 183, 220, 224, 24, 60, 175, 164, 69, 165, 149, 177, 14, 84, 115, 15, 56, 172, 227, 226, 87, 1, 190, 248, 96, 164, 145, 163}, new byte[] {61, 9, 110, 76, 197, 140, 140, 121, 82, 202, 138, 9, 202, 246, 208, 98});
                string methodName = StringDecoder.Decode(new byte[] {98, 149, 29, 110, 130, 142, 188, 92, 178, 111, 50, 47, 140, 184, 170, 243, 98, 181, 29, 110, 177, 142, 188, 74}, new byte[] {61, 218, 66, 49, 238, 209, 227, 3, 237, 48, 109, 67, 211, 231, 245, 172});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_BadArguments {
            get {
                string name = StringDecoder.Decode(new byte[] {252, 47, 20, 3, 254, 193, 3, 132, 100, 168, 134, 162, 176, 249, 73, 97, 219, 56, 5, 15, 239, 202, 40, 178}, new byte[] {169, 95, 112, 98, 138, 164, 92, 193, 28, 193, 242, 253, 242, 152, 45, 32});
                string typeName = StringDecoder.Decode(new byte[] {226, 86, 195, 105, 22, 15, 54, 99, 73, 30, 134, 124, 201, 204, 79, 0, 219, 77, 210, 120, 13, 48, 52, 44, 116, 15, 218, 89, 200, 200, 93}, new byte[] {178, 55, 179, 12, 100, 95, 90, 2, 39, 123, 168, 48, 166, 175, 46, 108});
                string methodName = StringDecoder.Decode(new byte[] {133, 82, 63, 214, 135, 109, 9, 62, 32, 198, 109, 239, 129, 9, 154, 149, 133, 114, 63, 214, 180, 109, 9, 40}, new byte[] {218, 29, 96, 137, 235, 50, 86, 97, 127, 153, 50, 131, 222, 86, 197, 202});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_BadPackage {
            get {
                string name = StringDecoder.Decode(new byte[] {200, 9, 183, 204, 64, 110, 217, 144, 80, 244, 183, 222, 205, 114, 189, 54, 252, 26, 184, 204, 83, 110}, new byte[] {157, 121, 211, 173, 52, 11, 134, 213, 40, 157, 195, 129, 143, 19, 217, 102});
                string typeName = StringDecoder.Decode(new byte[] {253, 123, 98, 131, 127, 50, 220, 142, 191, 23, 1, 16, 136, 26, 65, 229, 196, 96, 115, 146, 100, 13, 222, 193, 130, 6, 93, 53, 137, 30, 83}, new byte[] {173, 26, 18, 230, 13, 98, 176, 239, 209, 114, 47, 92, 231, 121, 32, 137});
                string methodName = StringDecoder.Decode(new byte[] {124, 6, 96, 110, 1, 219, 250, 43, 130, 234, 101, 96, 144, 197, 14, 200, 124, 38, 96, 110, 50, 219, 250, 61}, new byte[] {35, 73, 63, 49, 109, 132, 165, 116, 221, 181, 58, 12, 207, 154, 81, 151});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_License {
            get {
                string name = StringDecoder.Decode(new byte[] {138, 151, 26, 134, 4, 200, 20, 125, 120, 5, 159, 45, 239, 235, 56, 76, 177, 148, 27}, new byte[] {223, 231, 126, 231, 112, 173, 75, 56, 0, 108, 235, 114, 163, 130, 91, 41});
                string typeName = StringDecoder.Decode(new byte[] {111, 126, 143, 45, 221, 68, 115, 82, 204, 200, 26, 193, 26, 203, 196, 188, 86, 101, 158, 60, 198, 123, 113, 29, 241, 217, 70, 228, 27, 207, 214}, new byte[] {63, 31, 255, 72, 175, 20, 31, 51, 162, 173, 52, 141, 117, 168, 165, 208});
                string methodName = StringDecoder.Decode(new byte[] {103, 100, 83, 179, 27, 128, 169, 134, 124, 189, 253, 166, 147, 172, 107, 132, 103, 68, 83, 179, 40, 128, 169, 144}, new byte[] {56, 43, 12, 236, 119, 223, 246, 217, 35, 226, 162, 202, 204, 243, 52, 219});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_NotWritable {
            get {
                string name = StringDecoder.Decode(new byte[] {104, 24, 45, 27, 199, 178, 248, 249, 234, 181, 133, 152, 209, 99, 215, 191, 79, 1, 61, 27, 209, 187, 194}, new byte[] {61, 104, 73, 122, 179, 215, 167, 188, 146, 220, 241, 199, 159, 12, 163, 232});
                string typeName = StringDecoder.Decode(new byte[] {127, 13, 8, 136, 255, 155, 123, 222, 244, 183, 35, 44, 217, 205, 115, 202, 70, 22, 25, 153, 228, 164, 121, 145, 201, 166, 127, 9, 216, 201, 97}, new byte[] {47, 108, 120, 237, 141, 203, 23, 191, 154, 210, 13, 96, 182, 174, 18, 166});
                string methodName = StringDecoder.Decode(new byte[] {188, 43, 129, 164, 88, 4, 16, 153, 241, 174, 191, 217, 254, 131, 151, 169, 188, 11, 129, 164, 107, 4, 16, 143}, new byte[] {227, 100, 222, 251, 52, 91, 79, 198, 174, 241, 224, 181, 161, 220, 200, 246});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_StillRunning {
            get {
                string name = StringDecoder.Decode(new byte[] {97, 129, 225, 137, 164, 155, 173, 112, 24, 253, 141, 37, 12, 32, 21, 197, 88, 163, 240, 134, 190, 151, 156, 82}, new byte[] {52, 241, 133, 232, 208, 254, 242, 53, 96, 148, 249, 122, 95, 84, 124, 169});
                string typeName = StringDecoder.Decode(new byte[] {92, 110, 197, 200, 194, 254, 54, 16, 169, 109, 81, 41, 124, 63, 67, 174, 101, 117, 212, 217, 217, 193, 52, 95, 148, 124, 13, 12, 125, 59, 81}, new byte[] {12, 15, 181, 173, 176, 174, 90, 113, 199, 8, 127, 101, 19, 92, 34, 194});
                string methodName = StringDecoder.Decode(new byte[] {96, 231, 14, 43, 213, 64, 138, 233, 245, 58, 164, 54, 104, 106, 184, 35, 96, 199, 14, 43, 230, 64, 138, 255}, new byte[] {63, 168, 81, 116, 185, 31, 213, 182, 170, 101, 251, 90, 55, 53, 231, 124});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Exit_Unknown {
            get {
                string name = StringDecoder.Decode(new byte[] {93, 49, 17, 167, 252, 224, 18, 22, 4, 71, 67, 221, 141, 231, 18, 125, 103, 54, 27}, new byte[] {8, 65, 117, 198, 136, 133, 77, 83, 124, 46, 55, 130, 216, 137, 121, 19});
                string typeName = StringDecoder.Decode(new byte[] {249, 37, 31, 38, 41, 249, 221, 178, 32, 90, 227, 107, 28, 140, 26, 20, 192, 62, 14, 55, 50, 198, 223, 253, 29, 75, 191, 78, 29, 136, 8}, new byte[] {169, 68, 111, 67, 91, 169, 177, 211, 78, 63, 205, 39, 115, 239, 123, 120});
                string methodName = StringDecoder.Decode(new byte[] {109, 136, 14, 67, 226, 181, 211, 51, 124, 182, 98, 113, 161, 120, 204, 207, 109, 168, 14, 67, 209, 181, 211, 37}, new byte[] {50, 199, 81, 28, 142, 234, 140, 108, 35, 233, 61, 29, 254, 39, 147, 144});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Failed {
            get {
                string name = StringDecoder.Decode(new byte[] {146, 171, 151, 154, 13, 139, 73, 47, 122, 220, 134, 76, 64}, new byte[] {199, 219, 243, 251, 121, 238, 22, 105, 27, 181, 234, 41, 36, 10, 103, 118});
                string typeName = StringDecoder.Decode(new byte[] {213, 41, 85, 211, 183, 201, 178, 202, 88, 162, 166, 118, 98, 254, 177, 159, 236, 50, 68, 194, 172, 246, 176, 133, 101, 179, 250, 83, 99, 250, 163}, new byte[] {133, 72, 37, 182, 197, 153, 222, 171, 54, 199, 136, 58, 13, 157, 208, 243});
                string methodName = StringDecoder.Decode(new byte[] {189, 216, 116, 153, 134, 78, 149, 218, 220, 145, 60, 103, 184, 149, 67, 139, 189, 248, 116, 153, 181, 78, 149, 204}, new byte[] {226, 151, 43, 198, 234, 17, 202, 133, 131, 206, 99, 11, 231, 202, 28, 212});
                return (string)GetString(name);
            }
        }
        
        public static string Update_Ready {
            get {
                string name = StringDecoder.Decode(new byte[] {192, 205, 174, 185, 18, 28, 129, 231, 127, 60, 176, 173}, new byte[] {149, 189, 202, 216, 102, 121, 222, 181, 26, 93, 212, 212, 114, 22, 22, 56});
                string typeName = StringDecoder.Decode(new byte[] {228, 95, 77, 229, 39, 50, 103, 61, 142, 90, 170, 61, 222, 106, 127, 233, 221, 68, 92, 244, 60, 13, 101, 114, 179, 75, 246, 24, 223, 110, 109}, new byte[] {180, 62, 61, 128, 85, 98, 11, 92, 224, 63, 132, 113, 177, 9, 30, 133});
                string methodName = StringDecoder.Decode(new byte[] {141, 151, 101, 245, 152, 216, 20, 43, 61, 202, 176, 29, 3, 136, 148, 138, 141, 183, 101, 245, 171, 216, 20, 61}, new byte[] {210, 216, 58, 170, 244, 135, 75, 116, 98, 149, 239, 113, 92, 215, 203, 213});
                return (string)GetString(name);
            }
        }
        
        public static string Update_ReadyCritical {
            get {
                string name = StringDecoder.Decode(new byte[] {82, 250, 22, 171, 28, 78, 243, 92, 255, 25, 127, 161, 102, 14, 101, 188, 110, 233, 19, 166}, new byte[] {7, 138, 114, 202, 104, 43, 172, 14, 154, 120, 27, 216, 37, 124, 12, 200});
                string typeName = StringDecoder.Decode(new byte[] {98, 159, 171, 140, 238, 129, 123, 61, 26, 204, 232, 93, 82, 124, 119, 173, 91, 132, 186, 157, 245, 190, 121, 114, 39, 221, 180, 120, 83, 120, 101}, new byte[] {50, 254, 219, 233, 156, 209, 23, 92, 116, 169, 198, 17, 61, 31, 22, 193});
                string methodName = StringDecoder.Decode(new byte[] {110, 223, 132, 83, 149, 249, 177, 241, 150, 95, 218, 130, 223, 132, 74, 138, 110, 255, 132, 83, 166, 249, 177, 231}, new byte[] {49, 144, 219, 12, 249, 166, 238, 174, 201, 0, 133, 238, 128, 219, 21, 213});
                return (string)GetString(name);
            }
        }
        
        public static string Update_UpToDate {
            get {
                string name = StringDecoder.Decode(new byte[] {230, 221, 234, 193, 229, 132, 27, 59, 156, 38, 43, 127, 253, 170, 249}, new byte[] {179, 173, 142, 160, 145, 225, 68, 110, 236, 114, 68, 59, 156, 222, 156, 196});
                string typeName = StringDecoder.Decode(new byte[] {148, 253, 230, 179, 53, 97, 83, 175, 99, 152, 41, 144, 198, 227, 243, 229, 173, 230, 247, 162, 46, 94, 81, 224, 94, 137, 117, 181, 199, 231, 225}, new byte[] {196, 156, 150, 214, 71, 49, 63, 206, 13, 253, 7, 220, 169, 128, 146, 137});
                string methodName = StringDecoder.Decode(new byte[] {19, 58, 212, 77, 35, 140, 15, 189, 136, 11, 147, 116, 29, 122, 50, 143, 19, 26, 212, 77, 16, 140, 15, 171}, new byte[] {76, 117, 139, 18, 79, 211, 80, 226, 215, 84, 204, 24, 66, 37, 109, 208});
                return (string)GetString(name);
            }
        }
        
        static Strings() {
            _resourceManager = new global::System.Resources.ResourceManager(StringDecoder.Decode(new byte[] {
                            115,
                            131,
                            0,
                            108,
                            18,
                            107,
                            74,
                            114,
                            241,
                            225,
                            151,
                            48,
                            236,
                            109,
                            211,
                            246,
                            74,
                            152,
                            17,
                            125,
                            9,
                            84,
                            72,
                            61,
                            204,
                            240,
                            203,
                            21,
                            237,
                            105,
                            193}, new byte[] {
                            35,
                            226,
                            112,
                            9,
                            96,
                            59,
                            38,
                            19,
                            159,
                            132,
                            185,
                            124,
                            131,
                            14,
                            178,
                            154}), typeof(global::DrasaVan.Localization.Strings).Assembly);
        }
    }
}
