namespace obnoTo {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public partial class RFQ_INFO {
        
        private string rFQ_IDField;
        
        private string rFQ_DATEField;
        
        private DELIVERY_DATE dELIVERY_DATEField;
        
        private LANGUAGE[] lANGUAGEField;
        
        private MIME_ROOT mIME_ROOTField;
        
        private PARTY[] pARTIESField;
        
        private ORDER_PARTIES_REFERENCE oRDER_PARTIES_REFERENCEField;
        
        private DOCEXCHANGE_PARTIES_REFERENCE dOCEXCHANGE_PARTIES_REFERENCEField;
        
        private AGREEMENT[] aGREEMENTField;
        
        private CATALOG_REFERENCE cATALOG_REFERENCEField;
        
        private dtCURRENCIES cURRENCYField;
        
        private PAYMENT pAYMENTField;
        
        private string tERMS_AND_CONDITIONSField;

        private string pARTIAL_SHIPMENT_ALLOWEDField;

        private TRANSPORT tRANSPORTField;

        private INTERNATIONAL_RESTRICTIONS[] iNTERNATIONAL_RESTRICTIONSField;

        private MIME[] mIME_INFOField;
        
        private REMARKS[] rEMARKSField;

        private udxHEADER1 hEADER_UDXField;
        
        /// <remarks/>
        public string RFQ_ID {
            get {
                return this.rFQ_IDField;
            }
            set {
                this.rFQ_IDField = value;
            }
        }
        
        /// <remarks/>
        public string RFQ_DATE {
            get {
                return this.rFQ_DATEField;
            }
            set {
                this.rFQ_DATEField = value;
            }
        }
        
        /// <remarks/>
        public DELIVERY_DATE DELIVERY_DATE {
            get {
                return this.dELIVERY_DATEField;
            }
            set {
                this.dELIVERY_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LANGUAGE", Namespace="http://www.bmecat.org/bmecat/2005")]
        public LANGUAGE[] LANGUAGE {
            get {
                return this.lANGUAGEField;
            }
            set {
                this.lANGUAGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public MIME_ROOT MIME_ROOT {
            get {
                return this.mIME_ROOTField;
            }
            set {
                this.mIME_ROOTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PARTY", IsNullable=false)]
        public PARTY[] PARTIES {
            get {
                return this.pARTIESField;
            }
            set {
                this.pARTIESField = value;
            }
        }
        
        /// <remarks/>
        public ORDER_PARTIES_REFERENCE ORDER_PARTIES_REFERENCE {
            get {
                return this.oRDER_PARTIES_REFERENCEField;
            }
            set {
                this.oRDER_PARTIES_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        public DOCEXCHANGE_PARTIES_REFERENCE DOCEXCHANGE_PARTIES_REFERENCE {
            get {
                return this.dOCEXCHANGE_PARTIES_REFERENCEField;
            }
            set {
                this.dOCEXCHANGE_PARTIES_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AGREEMENT")]
        public AGREEMENT[] AGREEMENT {
            get {
                return this.aGREEMENTField;
            }
            set {
                this.aGREEMENTField = value;
            }
        }
        
        /// <remarks/>
        public CATALOG_REFERENCE CATALOG_REFERENCE {
            get {
                return this.cATALOG_REFERENCEField;
            }
            set {
                this.cATALOG_REFERENCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public dtCURRENCIES CURRENCY {
            get {
                return this.cURRENCYField;
            }
            set {
                this.cURRENCYField = value;
            }
        }
        
        /// <remarks/>
        public PAYMENT PAYMENT {
            get {
                return this.pAYMENTField;
            }
            set {
                this.pAYMENTField = value;
            }
        }
        
        /// <remarks/>
        public string TERMS_AND_CONDITIONS {
            get {
                return this.tERMS_AND_CONDITIONSField;
            }
            set {
                this.tERMS_AND_CONDITIONSField = value;
            }
        }
        
        /// <remarks/>
        public string PARTIAL_SHIPMENT_ALLOWED {
            get {
                return this.pARTIAL_SHIPMENT_ALLOWEDField;
            }
            set {
                this.pARTIAL_SHIPMENT_ALLOWEDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public TRANSPORT TRANSPORT {
            get {
                return this.tRANSPORTField;
            }
            set {
                this.tRANSPORTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("INTERNATIONAL_RESTRICTIONS", Namespace="http://www.bmecat.org/bmecat/2005")]
        public INTERNATIONAL_RESTRICTIONS[] INTERNATIONAL_RESTRICTIONS {
            get {
                return this.iNTERNATIONAL_RESTRICTIONSField;
            }
            set {
                this.iNTERNATIONAL_RESTRICTIONSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("MIME", IsNullable=false)]
        public MIME[] MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REMARKS")]
        public REMARKS[] REMARKS
        {
            get
            {
                return this.rEMARKSField;
            }
            set
            {
                this.rEMARKSField = value;
            }
        }

        /// <remarks/>
        public udxHEADER1 HEADER_UDX {
            get {
                return this.hEADER_UDXField;
            }
            set {
                this.hEADER_UDXField = value;
            }
        }
    }
}
