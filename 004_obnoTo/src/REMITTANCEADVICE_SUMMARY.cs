namespace obnoTo {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public partial class REMITTANCEADVICE_SUMMARY {
        
        private string tOTAL_ITEM_NUMField;
        
        private decimal oRIGINAL_SUMMARY_AMOUNTField;
        
        private decimal aDJUSTED_SUMMARY_AMOUNTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string TOTAL_ITEM_NUM {
            get {
                return this.tOTAL_ITEM_NUMField;
            }
            set {
                this.tOTAL_ITEM_NUMField = value;
            }
        }
        
        /// <remarks/>
        public decimal ORIGINAL_SUMMARY_AMOUNT {
            get {
                return this.oRIGINAL_SUMMARY_AMOUNTField;
            }
            set {
                this.oRIGINAL_SUMMARY_AMOUNTField = value;
            }
        }
        
        /// <remarks/>
        public decimal ADJUSTED_SUMMARY_AMOUNT {
            get {
                return this.aDJUSTED_SUMMARY_AMOUNTField;
            }
            set {
                this.aDJUSTED_SUMMARY_AMOUNTField = value;
            }
        }
    }
}
