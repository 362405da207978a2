namespace obnoTo {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005")]
    [System.Xml.Serialization.XmlRootAttribute("PARTY", Namespace="http://www.bmecat.org/bmecat/2005", IsNullable=false)]
    public partial class PARTY1 {
        
        private typePARTY_ID[] pARTY_IDField;
        
        private PARTY_ROLE1[] pARTY_ROLEField;
        
        private typeADDRESS aDDRESSField;
        
        private MIME1[] mIME_INFOField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PARTY_ID")]
        public typePARTY_ID[] PARTY_ID {
            get {
                return this.pARTY_IDField;
            }
            set {
                this.pARTY_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PARTY_ROLE")]
        public PARTY_ROLE1[] PARTY_ROLE {
            get {
                return this.pARTY_ROLEField;
            }
            set {
                this.pARTY_ROLEField = value;
            }
        }

        /// <remarks/>
        public typeADDRESS ADDRESS {
            get {
                return this.aDDRESSField;
            }
            set {
                this.aDDRESSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MIME", IsNullable=false)]
        public MIME1[] MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
    }
}
