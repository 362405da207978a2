namespace obnoTo
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.opentrans.org/XMLSchema/2.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.opentrans.org/XMLSchema/2.1", IsNullable=false)]
    public partial class RFQ_ITEM {
        
        private string lINE_ITEM_IDField;
        
        private PRODUCT_ID pRODUCT_IDField;
        
        private PRODUCT_FEATURES pRODUCT_FEATURESField;
        
        private PRODUCT_COMPONENT[] pRODUCT_COMPONENTSField;
        
        private decimal qUANTITYField;
        
        private dtPUNIT oRDER_UNITField;
        
        private PRODUCT_PRICE_FIX pRODUCT_PRICE_FIXField;
        
        private decimal pRICE_LINE_AMOUNTField;
        
        private bool pRICE_LINE_AMOUNTFieldSpecified;
        
        private AGREEMENT[] aGREEMENTField;
        
        private CATALOG_REFERENCE cATALOG_REFERENCEField;
        
        private string pARTIAL_SHIPMENT_ALLOWEDField;
        
        private DELIVERY_DATE dELIVERY_DATEField;
        
        private SHIPMENT_PARTIES_REFERENCE sHIPMENT_PARTIES_REFERENCEField;
        
        private TRANSPORT tRANSPORTField;
        
        private INTERNATIONAL_RESTRICTIONS[] iNTERNATIONAL_RESTRICTIONSField;
        
        private SPECIAL_TREATMENT_CLASS[] sPECIAL_TREATMENT_CLASSField;
        
        private MIME[] mIME_INFOField;
        
        private REMARKS[] rEMARKSField;
        
        private udxITEM iTEM_UDXField;
        
        /// <remarks/>
        public string LINE_ITEM_ID {
            get {
                return this.lINE_ITEM_IDField;
            }
            set {
                this.lINE_ITEM_IDField = value;
            }
        }
        
        /// <remarks/>
        public PRODUCT_ID PRODUCT_ID {
            get {
                return this.pRODUCT_IDField;
            }
            set {
                this.pRODUCT_IDField = value;
            }
        }
        

        /// <remarks/>
        public PRODUCT_FEATURES PRODUCT_FEATURES {
            get {
                return this.pRODUCT_FEATURESField;
            }
            set {
                this.pRODUCT_FEATURESField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("PRODUCT_COMPONENT", IsNullable=false)]
        public PRODUCT_COMPONENT[] PRODUCT_COMPONENTS {
            get {
                return this.pRODUCT_COMPONENTSField;
            }
            set {
                this.pRODUCT_COMPONENTSField = value;
            }
        }
        
        /// <remarks/>
        public decimal QUANTITY {
            get {
                return this.qUANTITYField;
            }
            set {
                this.qUANTITYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.bmecat.org/bmecat/2005")]
        public dtPUNIT ORDER_UNIT {
            get {
                return this.oRDER_UNITField;
            }
            set {
                this.oRDER_UNITField = value;
            }
        }
        
        /// <remarks/>
        public PRODUCT_PRICE_FIX PRODUCT_PRICE_FIX {
            get {
                return this.pRODUCT_PRICE_FIXField;
            }
            set {
                this.pRODUCT_PRICE_FIXField = value;
            }
        }
        
        /// <remarks/>
        public decimal PRICE_LINE_AMOUNT {
            get {
                return this.pRICE_LINE_AMOUNTField;
            }
            set {
                this.pRICE_LINE_AMOUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRICE_LINE_AMOUNTSpecified {
            get {
                return this.pRICE_LINE_AMOUNTFieldSpecified;
            }
            set {
                this.pRICE_LINE_AMOUNTFieldSpecified = value;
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
        public string PARTIAL_SHIPMENT_ALLOWED {
            get {
                return this.pARTIAL_SHIPMENT_ALLOWEDField;
            }
            set {
                this.pARTIAL_SHIPMENT_ALLOWEDField = value;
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
        public SHIPMENT_PARTIES_REFERENCE SHIPMENT_PARTIES_REFERENCE {
            get {
                return this.sHIPMENT_PARTIES_REFERENCEField;
            }
            set {
                this.sHIPMENT_PARTIES_REFERENCEField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("SPECIAL_TREATMENT_CLASS", Namespace="http://www.bmecat.org/bmecat/2005")]
        public SPECIAL_TREATMENT_CLASS[] SPECIAL_TREATMENT_CLASS {
            get {
                return this.sPECIAL_TREATMENT_CLASSField;
            }
            set {
                this.sPECIAL_TREATMENT_CLASSField = value;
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
        public udxITEM ITEM_UDX {
            get {
                return this.iTEM_UDXField;
            }
            set {
                this.iTEM_UDXField = value;
            }
        }
    }
}
