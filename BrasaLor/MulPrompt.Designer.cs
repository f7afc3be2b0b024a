namespace BrasaLor {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class MulPrompt {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MulPrompt() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("BrasaLor.MulPrompt", typeof(MulPrompt).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Str_AppErr {
            get {
                return ResourceManager.GetString("Str_AppErr", resourceCulture);
            }
        }

        internal static string Str_Bak {
            get {
                return ResourceManager.GetString("Str_Bak", resourceCulture);
            }
        }

        internal static string Str_BooleanRegularToolTip {
            get {
                return ResourceManager.GetString("Str_BooleanRegularToolTip", resourceCulture);
            }
        }

        internal static string Str_DateTimeRegularToolTip {
            get {
                return ResourceManager.GetString("Str_DateTimeRegularToolTip", resourceCulture);
            }
        }

        internal static string Str_Delay {
            get {
                return ResourceManager.GetString("Str_Delay", resourceCulture);
            }
        }

        internal static string Str_FieldCaption {
            get {
                return ResourceManager.GetString("Str_FieldCaption", resourceCulture);
            }
        }

        internal static string Str_FieldDiscountFlag_Hint {
            get {
                return ResourceManager.GetString("Str_FieldDiscountFlag_Hint", resourceCulture);
            }
        }

        internal static string Str_FieldLength {
            get {
                return ResourceManager.GetString("Str_FieldLength", resourceCulture);
            }
        }

        internal static string Str_FieldPriceOpenFlag_Hint {
            get {
                return ResourceManager.GetString("Str_FieldPriceOpenFlag_Hint", resourceCulture);
            }
        }

        internal static string Str_FieldRegularDesc {
            get {
                return ResourceManager.GetString("Str_FieldRegularDesc", resourceCulture);
            }
        }

        internal static string Str_FieldStueck_Hint {
            get {
                return ResourceManager.GetString("Str_FieldStueck_Hint", resourceCulture);
            }
        }

        internal static string Str_FieldVK_Preis_Hint {
            get {
                return ResourceManager.GetString("Str_FieldVK_Preis_Hint", resourceCulture);
            }
        }

        internal static string Str_FileFormatErr {
            get {
                return ResourceManager.GetString("Str_FileFormatErr", resourceCulture);
            }
        }

        internal static string Str_GetFile {
            get {
                return ResourceManager.GetString("Str_GetFile", resourceCulture);
            }
        }

        internal static string Str_GetFileErr {
            get {
                return ResourceManager.GetString("Str_GetFileErr", resourceCulture);
            }
        }

        internal static string Str_GetFileErr_Break {
            get {
                return ResourceManager.GetString("Str_GetFileErr_Break", resourceCulture);
            }
        }

        internal static string Str_GotFile {
            get {
                return ResourceManager.GetString("Str_GotFile", resourceCulture);
            }
        }

        internal static string Str_ImportErr {
            get {
                return ResourceManager.GetString("Str_ImportErr", resourceCulture);
            }
        }

        internal static string Str_Over {
            get {
                return ResourceManager.GetString("Str_Over", resourceCulture);
            }
        }

        internal static string Str_ParmMode {
            get {
                return ResourceManager.GetString("Str_ParmMode", resourceCulture);
            }
        }

        internal static string Str_ParmMode_SaveFail {
            get {
                return ResourceManager.GetString("Str_ParmMode_SaveFail", resourceCulture);
            }
        }

        internal static string Str_ParmMode_SaveOK {
            get {
                return ResourceManager.GetString("Str_ParmMode_SaveOK", resourceCulture);
            }
        }

        internal static string Str_ParmSave {
            get {
                return ResourceManager.GetString("Str_ParmSave", resourceCulture);
            }
        }

        internal static string Str_ParmSaveErr {
            get {
                return ResourceManager.GetString("Str_ParmSaveErr", resourceCulture);
            }
        }

        internal static string Str_ParseFile {
            get {
                return ResourceManager.GetString("Str_ParseFile", resourceCulture);
            }
        }

        internal static string Str_ParseFileErr {
            get {
                return ResourceManager.GetString("Str_ParseFileErr", resourceCulture);
            }
        }

        internal static string Str_ParseFileOK {
            get {
                return ResourceManager.GetString("Str_ParseFileOK", resourceCulture);
            }
        }

        internal static string Str_ParseResult {
            get {
                return ResourceManager.GetString("Str_ParseResult", resourceCulture);
            }
        }

        internal static string Str_ParseResultErr {
            get {
                return ResourceManager.GetString("Str_ParseResultErr", resourceCulture);
            }
        }

        internal static string Str_ParseResultErr_Break {
            get {
                return ResourceManager.GetString("Str_ParseResultErr_Break", resourceCulture);
            }
        }

        internal static string Str_ParseResultOK {
            get {
                return ResourceManager.GetString("Str_ParseResultOK", resourceCulture);
            }
        }

        internal static string Str_PriceRegularToolTip {
            get {
                return ResourceManager.GetString("Str_PriceRegularToolTip", resourceCulture);
            }
        }

        internal static string Str_BRALATOSellByDaysRegularToolTip {
            get {
                return ResourceManager.GetString("Str_BRALATOSellByDaysRegularToolTip", resourceCulture);
            }
        }

        internal static string Str_StandardRegularToolTip {
            get {
                return ResourceManager.GetString("Str_StandardRegularToolTip", resourceCulture);
            }
        }

        internal static string Str_StueckRegularToolTip {
            get {
                return ResourceManager.GetString("Str_StueckRegularToolTip", resourceCulture);
            }
        }
    }
}
