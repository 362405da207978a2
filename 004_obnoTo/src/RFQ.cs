namespace obnoTo {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public partial class RFQ {
        
        private RFQ_HEADER rFQ_HEADERField;
        
        private RFQ_ITEM[] rFQ_ITEM_LISTField;
        
        private RFQ_SUMMARY rFQ_SUMMARYField;
        
        private typeOPENTRANS_version versionField;
        
        private RFQType typeField;
        
        /// <remarks/>
        public RFQ_HEADER RFQ_HEADER {
            get {
                return this.rFQ_HEADERField;
            }
            set {
                this.rFQ_HEADERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("RFQ_ITEM", IsNullable=false)]
        public RFQ_ITEM[] RFQ_ITEM_LIST {
            get {
                return this.rFQ_ITEM_LISTField;
            }
            set {
                this.rFQ_ITEM_LISTField = value;
            }
        }

        /// <remarks/>
        public RFQ_SUMMARY RFQ_SUMMARY {
            get {
                return this.rFQ_SUMMARYField;
            }
            set {
                this.rFQ_SUMMARYField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public typeOPENTRANS_version version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RFQType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
